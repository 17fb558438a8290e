/*
 * Fills a subclass's properties from a name-to-text map, setting one reflected property per key.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class MasterBase
{
	public void Load( Dictionary<string, string> param )
	{
		foreach ( var p in param.Keys )
		{
			SetField( p, param[ p ] );
		}
	}

	private void SetField( string key, string value )
	{
		var	pi	= GetType().GetProperty(key,System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public);
		// Only int, string and double properties are assigned, and any other type is skipped. Text
		// that does not parse as the property's type makes the Parse call throw.
		if	( pi.PropertyType == typeof ( int ) )
			pi.SetValue( this, int.Parse( value ), null );
		else
		if	( pi.PropertyType == typeof ( string ) )
			pi.SetValue( this, value, null );
		else
		if	( pi.PropertyType == typeof ( double ) )
			pi.SetValue( this, double.Parse( value ), null );
	}
}
