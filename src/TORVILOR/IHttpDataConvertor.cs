using System.Collections.Generic;

namespace TORVILOR
{
    /// <summary>
    /// Data convertor: the caller hands one in through HttpManager.DataConvertor, to turn a send package
    /// into the POST body and to fill the rev package from the reply text.
    /// </summary>
    public interface IHttpDataConvertor
    {
        byte[] ConvertSendNetDataToBytes(HttpSendPackage sendPackage, Dictionary<string, string> header);
        HttpRevPackage FillRevNetData(HttpRevPackage revPackage, string text, Dictionary<string, string> responseHeaders);
    }
}
