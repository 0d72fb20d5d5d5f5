/*
 * Backs one store row. It subscribes to Store's OnDestroyAll when created, so Store.Inst must
 * exist first, and its button starts a purchase for its Index while holding Store's shared click
 * gate closed for five seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class StoreCell : MonoBehaviour
{
    public Image Icon;
    public Text ValTxt, PriseTxt;
    internal int Index;
    private void Awake()
    {
        Store.Inst.OnDestroyAll += HandleOnDestroyAll;
    }

    private void HandleOnDestroyAll()
    {
        Destroy(gameObject);
    }

    public void BtnAction(string BtnID)
    {
        if (!Store.Inst.isCanClick)
        {
            return;
        }
        Store.Inst.isCanClick = false;
        SoundManager.Inst.PlaySFX(0);
        switch (BtnID)
        {
            case "0":
                {
                    OnBatPurCheseClick();
                    break;
                }
        }
    }

    private void OnBatPurCheseClick()
    {
        Store.Inst.OnPurchaseItem(Index);
        // Invoke finds Reset by name.
        Invoke("Reset", 5.0f);
    }
    void Reset()
    {
        Store.Inst.isCanClick = true;
    }
}
