using GoogleMobileAds.Api;
using System;

// This class holds the implementation of GoogleMobileAds.Api.IInAppPurchaseHandler.
public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler
{
    /// <summary>
    /// Only this SKU is accepted as a valid purchase.
    /// </summary>
    private readonly string[] validSkus = { "android.test.purchased" };

    public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
    {
        // Every finished purchase is acknowledged without any further check.
        result.FinishPurchase();
    }

    // This function is called when an InAppPurchase is received by the application.
    // It determines if the sku is purchaseable and returns true if it is valid.
    public bool IsValidPurchase(string sku)
    {
        // Exact, case-sensitive match against the allowed list; anything else returns false.
        foreach (String validSku in validSkus)
        {
            if (sku == validSku)
            {
                return true;
            }
        }

        return false;
    }

    // This property allows you to retrieve the public key for the Application's Google Play Store
    // In App Billing section. This key is used to confirm the purchase is valid.
    public string AndroidPublicKey
    {
        get
        {
            // Always null, so no public key is supplied for purchase checks.
            return null;
        }
    }
}
