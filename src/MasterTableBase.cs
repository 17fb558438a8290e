/*
 * Loads a comma-separated text asset from Resources into a list of T records. The first line names
 * the columns, and each later line becomes a name-to-value map that is passed to a new T's Load.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class	MasterTableBase<T>	where	T	:	MasterBase, new()
{
	protected List<T>	masters;
	public	List<T>	prm { get { return masters; } }

	public void	Load( string	filePath )
	{
		string	text	= (Resources.Load( filePath, typeof ( TextAsset ) ) as TextAsset).text;
		// Trimming and removing carriage returns normalises Windows line endings. The appended
		// newline leaves an empty last element after Split, which ParseLine skips because it
		// splits to a single element.
		text	= text.Trim().Replace( "\r", string.Empty ) + "\n";

		var	list	= text.Split( '\n' ).ToList();

		var	headerElements	= list[ 0 ].Split( ',' );
		list.RemoveAt( 0 );

		masters	= new List<T>();

		foreach ( var	line in list )
		{
			ParseLine( line, headerElements );
		}
	}

	private void	ParseLine( string	line, string[]	headerElements )
	{
		var	elements	= line.Split( ',' );

		//空行はスルー
		if ( elements.Length == 1 )
			return;

		//内容が読み込んだヘッダと合致しない場合は警告だけ出しておく
		if ( elements.Length != headerElements.Length )
		{
			Debug.LogWarning( string.Format( "can't load: {0}", line ) );
			return;
		}

		var	parameterList	= new Dictionary<string, string>();
		for ( int i = 0; i < elements.Length; i++ )
		{
			// If a header name appears twice in the first line, Add throws on the second of those
			// columns.
			parameterList.Add( headerElements[ i ], elements[ i ] );
		}

		var	master	= new T();

		master.Load( parameterList );

		masters.Add( master );
	}
}
