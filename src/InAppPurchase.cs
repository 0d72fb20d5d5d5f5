/*
 * Sells coin packs and an ad-removal item through OpenIAB on the Google store. A button call
 * records the chosen SKU in curPackId and queries inventory. The inventory callback then either
 * starts a purchase or, for an already-owned ad-removal SKU, applies or reports it. A coin-pack
 * purchase is consumed, and the consume callback credits coins from GameData before clearing the
 * shared purchase state. Because curPackId is shared across these callbacks, only one purchase
 * flow is tracked at a time. Static Base64 and AES string helpers and a coroutine that posts form
 * data sit alongside.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using OnePF;
using SimpleJSON;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using UnityEngine.Networking;

public class InAppPurchase : MonoBehaviour
{
    #region PUBLIC_VARIABLES
    public static InAppPurchase Inst;
    #endregion

    #region PRIVATE_VARIABLES
    internal string det;
    internal bool isFromRestore = false;
    internal bool _processingPayment = false;

    /// <summary>
    /// Index order matters: entries 0-3 map to coinPacks[0..3] in AddBatPack, index 4 is treated as
    /// the non-consumed ad-removal item everywhere below, and poolbatpackPrice is read with the
    /// same index.
    /// </summary>
    public string[] poolbatpack = new string[] { "poolchipspack1", "poolchipspack2", "poolchipspack3", "poolchipspack4","poolremoveads"};

    public string[] poolbatpackPrice = new string[] { "$0.99","$2.99", "$4.99", "$9.99","$2.99" };

    /// <summary>
    /// AesManaged accepts only 16, 24 or 32 byte keys and a 16-byte IV, so other lengths throw when
    /// these are assigned in AESEncrypt or AESDecrypt.
    /// </summary>
    public static readonly byte[] ENCKEY = System.Text.Encoding.ASCII.GetBytes("YOUR_32_BYTE_AES_KEY_PLACEHOLDER");
    public static readonly byte[] ENCIV =  System.Text.Encoding.ASCII.GetBytes("YOUR_16_BYTE_IV_");
    public static char[] trim_char_arry = new char[] { '"' };

    internal string removeAdId = string.Empty;

    private string ServerPackID = string.Empty;
    private string curPackId = string.Empty;
    private string curPrice = string.Empty;
    private string url = "https://payments.example:3002/testPayment";

    #endregion

    #region PUBLIC_FUNCTIONS
   
    void Awake()
    {
        // Last instance to run Awake wins.
        Inst = this;

        // These OpenIAB events are static, so handlers are added here and removed in OnDestroy;
        // otherwise a destroyed instance would keep receiving billing callbacks.
        OpenIABEventManager.billingSupportedEvent += _OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent += _OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent += _MyQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent += _OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent += _OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent += _OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent += _onConsumePurchaseSuccess;
        OpenIABEventManager.consumePurchaseFailedEvent += _OnConsumePurchaseFailed;
        OpenIABEventManager.transactionRestoredEvent += _OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent += _OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent += _OnRestoreFailed;
    }

    void OnDestroy()
    {
        OpenIABEventManager.billingSupportedEvent -= _OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent -= _OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent -= _MyQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent -= _OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent -= _OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent -= _OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent -= _onConsumePurchaseSuccess;
        OpenIABEventManager.consumePurchaseFailedEvent -= _OnConsumePurchaseFailed;
        OpenIABEventManager.transactionRestoredEvent -= _OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent -= _OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent -= _OnRestoreFailed;
    }

    void Start()
    {

        for (int i = 0; i < poolbatpack.Length; i++)
        {
            // Each SKU is mapped to the same identifier on the Google store, and the mapping has
            // to be in place before OpenIAB.init below.
            OnePF.OpenIAB.mapSku(poolbatpack[i], OpenIAB_Android.STORE_GOOGLE, poolbatpack[i]);
        }
        Options options = new Options();

        // Inventory is not checked at init; it is queried only from PurchaseBatPack and
        // RestorePurchase.
        options.checkInventory = false;
        options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
        options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;//will use it only if device has several billing services intalled
        options.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, "YOUR_GOOGLE_PLAY_PUBLIC_KEY");
        OpenIAB.init(options);
    }

    #endregion

    #region HANDLERS
    private void _OnBillingSupported()
    {
    }

    private void _OnBillingNotSupported(string error)
    {
        Debug.Log("Billing not supported: " + error);
    }

    private void _MyQueryInventorySucceeded(Inventory inventory)
    {

        Debug.Log("Query inventory succeeded: " + inventory);

        // An empty inventory or not owning curPackId leads to buying curPackId. If curPackId is
        // owned, only the ad-removal SKU is acted on: a restore applies it, otherwise the user is
        // told it is already owned. An owned coin pack triggers nothing here.
        if (inventory.GetAllPurchases().Count < 1)
        {
            print("fresh purchase1");
            OpenIAB.purchaseProduct(curPackId, string.Empty);
        }
        else if (inventory.HasPurchase(curPackId))
        {
            if (curPackId.Equals(poolbatpack[4]))
            {
                if (isFromRestore)
                {
                    print("Restore Success");

                    // The flag is stored as a string and parsed back, so isCanDisaply becomes
                    // false and the setting survives restarts.
                    PlayerPrefs.SetString("isAddDisplay", "false");
                    AdMobAdsManager.Inst.isCanDisaply = bool.Parse(PlayerPrefs.GetString("isAddDisplay"));

                    UI_Header.Inst.ShowConformationMessage(AlertType.Restore);
                }
                else
                {
                    UI_Header.Inst.ShowConformationMessage(AlertType.RemoveAds);
                }
            }
        }
        else
        {
            OpenIAB.purchaseProduct(curPackId, string.Empty);
        }
    }

    private void _OnQueryInventoryFailed(string error)
    {
        Debug.Log("Query inventory failed: " + error);
    }

    private void _OnPurchaseSucceded(Purchase purchase)
    {
        Debug.Log("Purchase succeded: " + purchase.Sku + "; Payload: " + purchase.DeveloperPayload + " curpack->" + curPackId);

        // A purchase whose SKU differs from curPackId is ignored, which also leaves
        // _processingPayment set.
        if (purchase.Sku.Equals(curPackId))
        {
            // Ad removal is not consumed, so the store keeps reporting it as owned, which
            // RestorePurchase depends on. Coin packs are consumed so they can be bought again;
            // they are credited in _onConsumePurchaseSuccess.
            if (purchase.Sku.Equals(poolbatpack[4]))
            {
                //Remove Ads purchase

                PlayerPrefs.SetString("isAddDisplay", "false");
                AdMobAdsManager.Inst.isCanDisaply = bool.Parse(PlayerPrefs.GetString("isAddDisplay"));

                _processingPayment = false;
                ServerPackID = string.Empty;
                curPackId = string.Empty;
                curPrice = string.Empty;
            }
            else
                OpenIAB.consumeProduct(purchase);
        }

    }
    /// <summary>
    /// Throws FormatException on invalid Base64; the bytes are read as UTF-8, mirroring
    /// Base64Encode.
    /// </summary>
    public static string Base64Decode(string base64EncodedData)
    {
        var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
        return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
    }
    public static string Base64Encode(string plainText)
    {
        var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
        return System.Convert.ToBase64String(plainTextBytes);
    }
    private void _OnPurchaseFailed(int errorCode, string error)
    {
        // Only the busy flag is cleared; curPackId keeps the failed SKU until PurchaseBatPack or
        // RestorePurchase overwrites it.
        _processingPayment = false;
    }

    private void _onConsumePurchaseSuccess(Purchase purchase)
    {
        print("_onConsumePurchaseSuccess-->");
        _processingPayment = false;

        print("orderId :" + purchase.OrderId);

        // AddBatPack picks the pack from curPackId, so it must run before curPackId is cleared
        // below.
        AddBatPack();
        string text = purchase.Receipt;
        byte[] data = System.Convert.FromBase64String(text);
        string decodedString = System.Text.Encoding.UTF8.GetString(data);
        string encodedString = string.Empty;

        _processingPayment = false;
        ServerPackID = string.Empty;
        curPackId = string.Empty;
        curPrice = string.Empty;
    }
     internal IEnumerator SendData(JSONObject formData)
    {
        var www = UnityWebRequest.Post(url, (WWWForm)formData);
        // Must be run with StartCoroutine. On failure only the error is logged; nothing is retried
        // or reported back to the caller.
        yield return www.Send();

        if (www.isError)
        {
            Debug.Log(www.error);
        }
        else
        {
            Debug.Log(www.downloadHandler.text);
            // or retrieve results as binary data
            byte[] results = www.downloadHandler.data;
            Debug.Log("Res>>>>>>>>>>>>>>>>>>>>" + results);
        }
    }

    private void AddBatPack()
    {
        // The balance is kept as a decimal string under "UserCoin", and long.Parse throws if it is
        // not a valid number.
        long tempCoin = long.Parse(PlayerPrefs.GetString("UserCoin"));
        JSONObject coinPacks = GameData.Inst.PurchaseCoinData.GetField("data");
        // Pack N reads coinPacks[N-1]. For example, with "1000" stored and the second entry
        // yielding 500, poolchipspack2 stores "1500". The ad-removal SKU matches no branch, so it
        // adds no coins.
        if (curPackId.Equals("poolchipspack1"))
        {
            tempCoin += long.Parse(GC.Inst.GetTrimmed(coinPacks[0].GetField("coins")));
            PlayerPrefs.SetString("UserCoin", tempCoin.ToString());
            // The event receives the total read back from PlayerPrefs, i.e. the new balance.
            PoolEventManager.UpdateCoins(long.Parse(PlayerPrefs.GetString("UserCoin")));

            UI_Header.Inst.ShowConformationMessage(AlertType.Purchase);
        }
        else if (curPackId.Equals("poolchipspack2"))
        {
            tempCoin += long.Parse(GC.Inst.GetTrimmed(coinPacks[1].GetField("coins")));
            PlayerPrefs.SetString("UserCoin", tempCoin.ToString());
            PoolEventManager.UpdateCoins(long.Parse(PlayerPrefs.GetString("UserCoin")));

            UI_Header.Inst.ShowConformationMessage(AlertType.Purchase);
        }
        else if (curPackId.Equals("poolchipspack3"))
        {
            tempCoin += long.Parse(GC.Inst.GetTrimmed(coinPacks[2].GetField("coins")));
            PlayerPrefs.SetString("UserCoin", tempCoin.ToString());
            PoolEventManager.UpdateCoins(long.Parse(PlayerPrefs.GetString("UserCoin")));

            UI_Header.Inst.ShowConformationMessage(AlertType.Purchase);
        }
        else if (curPackId.Equals("poolchipspack4"))
        {
            tempCoin += long.Parse(GC.Inst.GetTrimmed(coinPacks[3].GetField("coins")));
            PlayerPrefs.SetString("UserCoin", tempCoin.ToString());
            PoolEventManager.UpdateCoins(long.Parse(PlayerPrefs.GetString("UserCoin")));

            UI_Header.Inst.ShowConformationMessage(AlertType.Purchase);
        }
    }

    private void _OnConsumePurchaseFailed(string error)
    {
        _processingPayment = false;
    }

    private void _OnTransactionRestored(string sku)
    {
        print("_OnTransactionRestored");
    }

    private void _OnRestoreSucceeded()
    {
        print("Restore success");
    }

    private void _OnRestoreFailed(string error)
    {
        print("Restore failed");
    }

    #endregion

    #region PUBLIC_BUTTON_FUNCTIONS
    public void PurchaseBatPack(int index)
    {
        print("PurchaseBatPack " + index);
        _processingPayment = true;

        // index must be 0-4, or IndexOutOfRangeException is thrown before any store call. The
        // whole SKU list is queried so the inventory handler can tell whether curPackId is already
        // owned.
        curPackId = poolbatpack[index];
        curPrice = poolbatpackPrice[index];
        OpenIAB.queryInventory(poolbatpack);
    }

    public void RestorePurchase()
    {
        // isFromRestore makes the inventory handler apply ad removal rather than only report it as
        // owned.
        isFromRestore = true;
        curPackId = poolbatpack[4];
        curPrice = poolbatpackPrice[4];
        OpenIAB.queryInventory(poolbatpack);
    }
    #endregion

    #region AES_ENCRYPT_DECRYPT

    public static string AESEncrypt(string plainText, byte[] Key, byte[] IV)
    {
        // Empty strings are rejected with ArgumentNullException just like null.
        if (plainText == null || plainText.Length <= 0)
        {
            throw new System.ArgumentNullException("plainText");
        }
        if (Key == null || Key.Length <= 0)
        {
            throw new System.ArgumentNullException("Key");
        }
        if (IV == null || IV.Length <= 0)
        {
            throw new System.ArgumentNullException("IV");
        }

        // Encrypted Bytes
        byte[] encrypted;
        // AesManaged defaults to CBC with PKCS7 padding, so the output is the UTF-8 length rounded
        // up to the next 16 bytes: 10 bytes give 16, and 16 bytes give 32.
        using (AesManaged aesAlg = new AesManaged())
        {
            // Set our key and IV for AES algorithm
            aesAlg.Key = Key;
            aesAlg.IV = IV;

            // Create Encryptor
            var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

            // Create stream
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    // Disposing the writer also disposes the CryptoStream, which writes the final
                    // padded block. That is why ToArray is read only after this using closes;
                    // reading it earlier would miss the last block.
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(plainText);
                    }
                    encrypted = msEncrypt.ToArray();
                }
            }
        }

        // Return encrypted data
        return System.Convert.ToBase64String(encrypted);
    }

    public static string AESDecrypt(string cipherText, byte[] Key, byte[] IV)
    {
        // Check arguments
        if (cipherText == null || cipherText.Length <= 0)
        {
            throw new System.ArgumentNullException("cipherText");
        }

        // Base64 is decoded before Key and IV are checked, so malformed input throws
        // FormatException even when Key is null.
        byte[] cipherTextByte = System.Convert.FromBase64String(cipherText);

        if (Key == null || Key.Length <= 0)
        {
            throw new System.ArgumentNullException("Key");
        }
        if (IV == null || IV.Length <= 0)
        {
            throw new System.ArgumentNullException("IV");
        }

        // Declare the string used to hold the decrypted text.
        string decrypted = null;

        // Create an AesManaged object
        // with the specified key and IV.
        using (AesManaged aesAlg = new AesManaged())
        {
            // Set our secret key and secret IV
            aesAlg.Key = Key;
            // Key, IV, mode and padding must match those used by AESEncrypt; a wrong key usually
            // surfaces as a CryptographicException about padding when the stream is read.
            aesAlg.IV = IV;

            // Create decryptor object
            var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

            // Create MemoryStreams used for decryption.
            using (MemoryStream msDecrypt = new MemoryStream(cipherTextByte))
            {
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                    {
                        decrypted = srDecrypt.ReadToEnd();
                    }
                }
            }
        }

        return decrypted;

    }
    #endregion
}
