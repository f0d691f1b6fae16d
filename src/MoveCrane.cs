using UnityEngine;

public class MoveCrane : MonoBehaviour
{
	public static MoveCrane Obj;
	/// <summary>
	/// The goods item of the level; LevelCompletePage's reward grows with it.
	/// </summary>
	public static int goodsIndex;
	public GameObject[] Goods;

	void Awake()
	{
		Obj = this;
	}

	public void ChangeGoods()
	{
		for(int a = 0; a < Goods.Length; a++)
		{
			Goods[a].SetActive(a == goodsIndex);
		}
	}
}
