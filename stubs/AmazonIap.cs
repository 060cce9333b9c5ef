// Stand-in for the Amazon in-app purchasing plug-in (com.amazon.device.iap.cpt), a billing service: it
// reaches nothing. The responses that ClassesFromPlugIn.cs's delegates name, and a store that answers a
// second later: the donation is available, and every purchase answers unpaid. Only a test's own call,
// AnswerPaid, makes it answer paid.
using System;
using System.Collections;
using UnityEngine;

namespace com.amazon.device.iap.cpt
{
    public class GetProductDataResponse
    {
        public string Status;
    }

    public class GetPurchaseUpdatesResponse
    {
    }

    public class GetUserDataResponse
    {
    }

    public class PurchaseResponse
    {
        public string Status;
    }

    public class AmazonException : Exception
    {
    }

    public class Store
    {
        public static readonly Store Instance = new Store();

        // The game's GetProductDataResponseDelegate and PurchaseResponseDelegate (ClassesFromPlugIn.cs).
        Delegate productDataListeners, purchaseListeners;
        MonoBehaviour answers;
        bool paid;

        public void AnswerPaid() => paid = true;

        public void AddGetProductDataResponseListener(Delegate listener) =>
            productDataListeners = Delegate.Combine(productDataListeners, listener);

        public void AddPurchaseResponseListener(Delegate listener) =>
            purchaseListeners = Delegate.Combine(purchaseListeners, listener);

        public void GetProductData(string sku) =>
            answer(() => productDataListeners?.DynamicInvoke(new GetProductDataResponse { Status = "SUCCESSFUL" }));

        public void Purchase(string sku) =>
            answer(() => purchaseListeners?.DynamicInvoke(new PurchaseResponse { Status = paid ? "SUCCESSFUL" : "FAILED" }));

        void answer(Action deliver)
        {
            answers ??= new GameObject("__Store__").AddComponent<MonoBehaviour>();
            answers.StartCoroutine(later(deliver));
        }

        static IEnumerator later(Action deliver)
        {
            yield return new WaitForSeconds(1);
            deliver();
        }
    }
}
