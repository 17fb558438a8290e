/*
 * Adds a FindDeep extension to any Component, searching it and its descendants by name and
 * returning the first matching GameObject or null.
 */
using UnityEngine;
using System.Linq;

public static class ComponentExtensions
{
	//子以下を検索して最初に見つかったオブジェクトを返す
	public static GameObject FindDeep(this Component self,string name,bool includeInactive=false){
		//子以下のTransformを全て取得してLINQでfirstでフィルタをかける
		var result = self.GetComponentsInChildren<Transform>(includeInactive)
			.Where(c=>c.name == name)
				.FirstOrDefault();
		return result==null?null:result.gameObject;
	}
}
