/*
 * Wires a clickable object to the store: Start registers the two response listeners and then asks
 * for the sku's product data, and a click starts a purchase. Each answer only sets static flags on
 * menu.
 */
using System;
using UnityEngine;
using com.amazon.device.iap.cpt;

[Serializable]
public class buy_button : MonoBehaviour
{
    public string sku = "com.syrolin.stuntman.donation";

    public virtual void Start()
    {
        Store.Instance.AddGetProductDataResponseListener(new GetProductDataResponseDelegate(productData));
        Store.Instance.AddPurchaseResponseListener(new PurchaseResponseDelegate(purchase));
        Store.Instance.GetProductData(sku);
    }

    public virtual void OnMouseDown()
    {
        menu.buyInProgress = true;
        Store.Instance.Purchase(sku);
    }

    public virtual void productData(GetProductDataResponse response)
    {
        menu.buymenuNotAvailable = response.Status != "SUCCESSFUL";
    }

    public virtual void purchase(PurchaseResponse response)
    {
        // Cleared on every answer, paid or not, so the waiting flag set by OnMouseDown ends on
        // either outcome.
        menu.buyInProgress = false;
        if (response.Status == "SUCCESSFUL")
        {
            menu.goodfeedback = true;
        }
        else
        {
            menu.badfeedback = true;
        }
    }
}
