/*
 * Spawns particle effects loaded from Resources, either at a world position or zeroed under a
 * parent, and makes each instance remove itself: Generate adds this component when the prefab
 * lacks it, and OnEnable starts a half-second poll that destroys the object once its particle
 * system and children are no longer alive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent (typeof(ParticleSystem))]
public class AutoDestructParticleSystem : MonoBehaviour {
	#region 一般粒子特效生成
	/// <summary>
	/// 生成特效，无相对位置
	/// </summary>
	/// <param name="particlepath">特效资源路径</param>
	/// <param name="positionInWorld">世界坐标</param>
	public static ParticleSystem Generate(string particlepath, Vector3 positionInWorld){
		GameObject particlesystem=Instantiate(Resources.Load(particlepath)) as GameObject;
		particlesystem.transform.localScale=Vector3.one;
		particlesystem.transform.localRotation=Quaternion.identity;
		particlesystem.transform.position=positionInWorld;
		var autoDestruct=particlesystem.GetComponent<AutoDestructParticleSystem>();
		if(autoDestruct==null){
			autoDestruct=particlesystem.AddComponent<AutoDestructParticleSystem>();
		}
		return particlesystem.GetComponent<ParticleSystem>();
	}
	
	/// <summary>
	/// 生成特效，有相对位置
	/// </summary>
	/// <param name="parent">父物体</param>
	/// <param name="particlepath">特效资源路径</param>
	public static ParticleSystem Generate(GameObject parent,string particlepath,bool justoneInGameobject=true){
		if(justoneInGameobject){
			// Unparents every current child of parent, not only earlier effects; the detached
			// objects stay in the scene.
			parent.transform.DetachChildren();
		}
		GameObject particlesystem=Instantiate(Resources.Load(particlepath)) as GameObject;
		particlesystem.transform.parent=parent.transform;
		particlesystem.transform.localScale=Vector3.one;
		particlesystem.transform.localRotation=Quaternion.identity;
		particlesystem.transform.localPosition=Vector3.zero;
		particlesystem.layer=parent.layer;
		var autoDestruct=particlesystem.GetComponent<AutoDestructParticleSystem>();
		if(autoDestruct==null){
			autoDestruct=particlesystem.AddComponent<AutoDestructParticleSystem>();
		}
		return particlesystem.GetComponent<ParticleSystem>();
	}
	#endregion
	void OnEnable(){
		StartCoroutine("CheckIfAlive");
	}

	#region IEnumerator
	IEnumerator CheckIfAlive(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			// IsAlive(true) also counts child systems, and the 0.5 second wait means removal can
			// lag the last particle by up to half a second.
			if(!particleSystem.IsAlive(true)){
				Destroy(this.gameObject);
			}
		}
	}
	#endregion
}
