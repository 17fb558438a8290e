/*
 * Loads Data/turfs through the base CSV loader into turfsMaster rows, each with an int id and a
 * string name.
 */
using UnityEngine;

public	class	Table_turfs	:	MasterTableBase< turfsMaster >
{
	private static readonly string FilePath = "Data/turfs";
	//一応外部から明示的に呼び出す形で

	public	Table_turfs()
	{
	}

	public void Load()
	{
		//自ファイルのロード
		Load( FilePath );
	}
}

public class	turfsMaster	:	MasterBase
{
	public	int	id	{ get ; private set; }
	public	string	name	{ get ; private set; }
}
