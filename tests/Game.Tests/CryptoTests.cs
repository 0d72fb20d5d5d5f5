/*
 * Checks that the purchase helpers' AES encryption with the shared key and IV, and their Base64
 * encoding, each round-trip text, and that a non-ASCII character survives the Base64 round trip.
 * Both AES directions refuse empty text with ArgumentNullException.
 */
using System;
using Xunit;

public class CryptoTests
{
    [Fact]
    public void AesAndBase64RoundTripAndEmptyTextIsRefused()
    {
        string cipher = InAppPurchase.AESEncrypt("order 1234: 0.99$", InAppPurchase.ENCKEY, InAppPurchase.ENCIV);
        Assert.NotEqual("order 1234: 0.99$", cipher);
        Assert.Equal("order 1234: 0.99$", InAppPurchase.AESDecrypt(cipher, InAppPurchase.ENCKEY, InAppPurchase.ENCIV));
        Assert.Equal("päck", InAppPurchase.Base64Decode(InAppPurchase.Base64Encode("päck")));
        Assert.Throws<ArgumentNullException>(() => InAppPurchase.AESEncrypt("", InAppPurchase.ENCKEY, InAppPurchase.ENCIV));
        Assert.Throws<ArgumentNullException>(() => InAppPurchase.AESDecrypt("", InAppPurchase.ENCKEY, InAppPurchase.ENCIV));
    }
}
