using UnityEngine;

public class StorePage : MonoBehaviour
{
	public void OpenPage()
	{
		gameObject.SetActive(true);
	}

	public void ClosePage()
	{
		gameObject.SetActive(false);
	}

	#region ButtonActions
	// index is a place in InAppController.ConsumableProducts.
	public void OnBuyCoinsClick(int index)
	{
		AdManager.instance.BuyItem(index,false,null);
	}

	// index is a place in InAppController.NonConsumableProducts.
	public void OnBuyUnlockClick(int index)
	{
		AdManager.instance.BuyItem(index,true,null);
	}

	public void OnCloseClick()
	{
		UIManager.Obj.CloseStore();
	}
	#endregion
}
