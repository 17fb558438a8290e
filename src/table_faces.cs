/*
 * Binds the faces table: Load reads the Resources asset at Data/faces through the base CSV loader,
 * and each row becomes a facesMaster whose int properties are filled by column name.
 */
using UnityEngine;

public	class	Table_faces	:	MasterTableBase< facesMaster >
{
	private static readonly string FilePath = "Data/faces";
	//一応外部から明示的に呼び出す形で

	public	Table_faces()
	{
	}

	public void Load()
	{
		//自ファイルのロード
		Load( FilePath );
	}
}

/// <summary>
/// Every column header must match one of these property names, and each value is parsed as an int.
/// </summary>
public class facesMaster : MasterBase
{
	public	int id	{ get ; private set; }
	public	int haircolor	{ get ; private set; }
	public	int body_color	{ get ; private set; }
	public	int glass	{ get ; private set; }
	public	int hair_front	{ get ; private set; }
	public	int hair_back	{ get ; private set; }
	public	int eye_type	{ get ; private set; }
	public	int shape	{ get ; private set; }
	public	int lip_type	{ get ; private set; }
	public	int face_type	{ get ; private set; }
	public	int eyelash_type	{ get ; private set; }
	public	int eyelash_u_type	{ get ; private set; }
	public	int eye1	{ get ; private set; }
	public	int eye2	{ get ; private set; }
	public	int eye3	{ get ; private set; }
	public	int eye4	{ get ; private set; }
	public	int eye5	{ get ; private set; }
}
