/*
 * Keeps a map from resource path to a version number and two CRC strings, and converts it to and
 * from a LitJson array whose objects carry Path, Version, UncompressCRC and CompressCRC. ToJson
 * writes that form and Serialize reads it back, replacing the whole map.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class AssetsBundleMainfest
{
    public class ResVersion
    {
        /// <summary>
        /// Starts at 1 only when the parameterless constructor is used; Serialize then sets all
        /// three fields from the JSON.
        /// </summary>
        public int Version = 1;
        public string UncompressCRC = string.Empty;
        public string CompressCRC = string.Empty;

        public ResVersion()
        {
        }

        public ResVersion(string uncompressCRC, string compressCRC, int version)
        {
            Version = version;
            UncompressCRC = uncompressCRC;
            CompressCRC = compressCRC;
        }
    }

    /// <summary>
    /// Keyed by resource path; the key becomes each node's Path on output.
    /// </summary>
    public Dictionary<string, ResVersion> ResMainfest = new Dictionary<string, ResVersion>();

    public string ToJson()
    {
        // An empty map yields the empty string rather than an empty array, and Serialize reads
        // that back as an empty map.
        if(ResMainfest.Count > 0) {
            JsonData json = new JsonData();

            foreach(var v in ResMainfest) {
                JsonData node = new JsonData();
                node["Path"] = v.Key;
                node["Version"] = v.Value.Version;
                node["UncompressCRC"] = v.Value.UncompressCRC;
                node["CompressCRC"] = v.Value.CompressCRC;
                // Adding nodes makes json an array, so the output lists entries in the
                // dictionary's enumeration order.
                json.Add(node);
            }
            return json.ToJson();
        } else {
            return string.Empty;
        }
    }

    /// <summary>
    /// Reads the ToJson format, the empty string of an empty manifest too. Existing entries are dropped first; a repeated Path throws on Add,
    /// and a malformed Version throws in int.Parse.
    /// </summary>
    public void Serialize(string json)
    {
        ResMainfest.Clear();
        if(string.IsNullOrEmpty(json)) {
            return;
        }
        JsonData jsonData = JsonMapper.ToObject(json);
        for(int i = 0; i < jsonData.Count; i++) {
            ResVersion v = new ResVersion();
            v.Version = int.Parse(jsonData[i]["Version"].ToString());
            v.UncompressCRC = jsonData[i]["UncompressCRC"].ToString();
            v.CompressCRC = jsonData[i]["CompressCRC"].ToString();
            ResMainfest.Add(jsonData[i]["Path"].ToString(), v);
        }
    }
}
