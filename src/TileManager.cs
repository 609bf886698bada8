/*
 * Builds tile grids in the editor: because it runs in edit mode, setting mb_CreateTile makes the
 * next Update call CreateTile once and then clear the flag. CreateTile walks a rows-by-columns
 * grid and places the tile prefab only at the cells listed in the selected PathData entry. It
 * parents every tile under a new root object on each run. Cells are spaced 1 plus mf_space apart,
 * and each position is multiplied by the tile's scale.
 */
using UnityEngine;

[System.Serializable]
public class PathData
{
		public Vector2[] _pathdata;
}

[ExecuteInEditMode]
public class TileManager : MonoBehaviour {

	public bool mb_CreateTile;
	public int mi_Rows;
	public int mi_Cols;
	public float mf_StartXpos;
	public float mf_StartYpos;
	[Range( 0f, 1f )]
	public float mf_space;
	float mf_TempStartXpos; // stores temp starting Xpos
	float mf_TempStartYpos; // stores temp starting Ypos
	public GameObject mg_tilePrefab;
	private GameObject[,] Arr_tileObj;
	public PathData[] Arr_pathData;
	public int mi_createPathIndex;

	void Start () {
	
	}
	
	void Update () {
	
		if(mb_CreateTile)
		{
			CreateTile();
			mb_CreateTile = false;
		}
	}

	
	void CreateTile()
	{
		mf_TempStartXpos = mf_StartXpos;
		mf_TempStartYpos = mf_StartYpos;
		Arr_tileObj = new GameObject[mi_Rows,mi_Cols];
		GameObject temp_g = new GameObject();
		temp_g.name = "TilemanagerParentNew";
		temp_g.transform.position = Vector3.zero;
		
		for(int i=0; i<mi_Rows; i++)
		{
			for(int j =0; j<mi_Cols; j++)
			{
				if(CheckConditions(i,j))
				{
					//Create Tile
					Arr_tileObj[i,j] = Instantiate(mg_tilePrefab) as GameObject;
					
					//Set Position
					Arr_tileObj[i,j].transform.position = new Vector3(mf_TempStartXpos * Arr_tileObj[i,j].transform.localScale.x, mf_TempStartYpos * Arr_tileObj[i,j].transform.localScale.y , 0);
					Arr_tileObj[i,j].name = i+string.Empty+j;
					Arr_tileObj[i,j].transform.parent = temp_g.transform;
				}
				mf_TempStartXpos += (1f+mf_space);
			}
			mf_TempStartXpos = mf_StartXpos;
			mf_TempStartYpos += (1f + mf_space);
		}
	}
	
	bool CheckConditions(int x, int y)
	{
		for(int i=0; i<Arr_pathData[mi_createPathIndex]._pathdata.Length; i++)
		{
			// Path entries hold the row in x and the column in y; for example, (2,3) places a tile
			// named "23" at row 2, column 3.
			if(Arr_pathData[mi_createPathIndex]._pathdata[i].x == x && Arr_pathData[mi_createPathIndex]._pathdata[i].y == y)
			{
				return true;
			}
		}
		return false;
	}
}
