/*
 * Adds name searches over a GameObject and all its descendants, itself included. FindDeep returns
 * the first match in hierarchy order, or null. FindDeepObjects returns every match as an array,
 * which is empty when nothing matches.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public static class GameObjectExtensions
{
	//子以下を検索して最初に見つかったオブジェクトを返す
	public static GameObject FindDeep(this GameObject self,string name,bool includeInactive=false){
		//子以下のTransformを全て取得してLINQでfirstでフィルタをかける
		var result = self.GetComponentsInChildren<Transform>(includeInactive)
			.Where(c=>c.name == name)
				.FirstOrDefault();
		return result==null?null:result.gameObject;
	}

	//子以下を検索して見つかった全てのオブジェクトを返す
	public static GameObject[] FindDeepObjects(this GameObject self,string name,bool includeInactive=false){
		//子以下のTransformを全て取得してLINQでフィルタをかける
		var result = self.GetComponentsInChildren<Transform>(includeInactive)
			.Where(c=>c.name == name)
				.ToList();
		var gameobject_list = new List<GameObject>();
		foreach (Transform t in result) {
			gameobject_list.Add( t.gameObject );
		}
		return gameobject_list.ToArray ();
	}
}
