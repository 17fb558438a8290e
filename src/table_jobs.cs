/*
 * Loads Data/jobs through the base CSV loader into jobsMaster rows, each with an int id and a
 * string name.
 */
using UnityEngine;

public	class	Table_jobs	:	MasterTableBase< jobsMaster >
{
	private static readonly string FilePath = "Data/jobs";
	//一応外部から明示的に呼び出す形で

	public	Table_jobs()
	{
	}

	public void Load()
	{
		//自ファイルのロード
		Load( FilePath );
	}
}

public class	jobsMaster	:	MasterBase
{
	public	int	id	{ get ; private set; }
	public	string	name	{ get ; private set; }
}
