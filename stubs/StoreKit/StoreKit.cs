// Stand-in for Stan's Assets IOS Native StoreKit (SA.IOSNative.StoreKit, SA.Common.Models) and IOSNativePopUpManager.
// There is no store here, so it answers unpaid: purchases are not enabled, the store fails to load, buying fails
// and restoring finds nothing. Only a test may turn purchases on (PaymentManager.PurchasesEnabledForTest).
// Answers come on the next frame, as the store's would.
using System;
using System.Collections.Generic;
using UnityEngine;
using SA.Common.Models;

namespace SA.Common.Models
{
	public class Error
	{
		public int Code;
		public string Message;

		public Error(int code, string message)
		{
			Code = code;
			Message = message;
		}
	}

	public class Result
	{
		public Error Error;

		public bool IsSucceeded
		{
			get { return Error == null; }
		}
	}
}

namespace SA.IOSNative.StoreKit
{
	public enum PurchaseState { Purchased, Restored, Deferred, Failed }

	public class Product
	{
		public string Id;
		public string CurrencySymbol = string.Empty;
		public float Price;
	}

	public class PurchaseResult : Result
	{
		public string ProductIdentifier;
		public PurchaseState State;
	}

	public class RestoreResult : Result
	{
	}

	public class VerificationResponse
	{
		public int Status;
		public string OriginalJSON;
	}

	public class PaymentManager : MonoBehaviour
	{
		// Test-facing: off by default; only a test's own call sets it (an engine reset turns it off again).
		public static bool PurchasesEnabledForTest;

		public static event Action<Result> OnStoreKitInitComplete = delegate { };
		public static event Action<PurchaseResult> OnTransactionComplete = delegate { };
		public static event Action<RestoreResult> OnRestoreComplete = delegate { };
		public static event Action<VerificationResponse> OnVerificationComplete = delegate { };

		static PaymentManager instance;

		static PaymentManager()
		{
			Engine.Resetting += () => {
				PurchasesEnabledForTest = false;
				OnStoreKitInitComplete = delegate { };
				OnTransactionComplete = delegate { };
				OnRestoreComplete = delegate { };
				OnVerificationComplete = delegate { };
			};
		}

		List<string> ids = new List<string>();
		List<Product> products = new List<Product>();
		List<string> bought = new List<string>();
		List<Action> pending = new List<Action>();

		public static PaymentManager Instance
		{
			get
			{
				if (!instance) {
					GameObject go = new GameObject("PaymentManager");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<PaymentManager>();
				}
				return instance;
			}
		}

		public List<Product> Products
		{
			get { return products; }
		}

		public bool IsInAppPurchasesEnabled
		{
			get { return PurchasesEnabledForTest; }
		}

		public void AddProductId(string id)
		{
			if (!ids.Contains(id))
				ids.Add(id);
		}

		public void LoadStore()
		{
			pending.Add(() => {
				Result r = new Result();
				if (PurchasesEnabledForTest) {
					products.Clear();
					foreach (string id in ids)
						products.Add(new Product { Id = id });
				} else {
					r.Error = new Error(1, "Cannot connect to the store");
				}
				OnStoreKitInitComplete(r);
			});
		}

		public void BuyProduct(string productId)
		{
			pending.Add(() => {
				PurchaseResult r = new PurchaseResult { ProductIdentifier = productId, State = PurchaseState.Purchased };
				if (!PurchasesEnabledForTest)
					r.Error = new Error(1, "Cannot connect to the store");
				else if (!products.Exists(p => p.Id == productId))
					r.Error = new Error(2, "Unknown product " + productId);
				if (r.Error != null)
					r.State = PurchaseState.Failed;
				else if (!bought.Contains(productId))
					bought.Add(productId);
				OnTransactionComplete(r);
			});
		}

		public void RestorePurchases()
		{
			pending.Add(() => {
				RestoreResult r = new RestoreResult();
				if (!PurchasesEnabledForTest) {
					r.Error = new Error(1, "Cannot connect to the store");
				} else {
					foreach (string id in bought)
						OnTransactionComplete(new PurchaseResult { ProductIdentifier = id, State = PurchaseState.Restored });
				}
				OnRestoreComplete(r);
			});
		}

		void Update()
		{
			Action[] now = pending.ToArray();
			pending.Clear();
			foreach (Action a in now)
				a();
		}
	}
}

public static class IOSNativePopUpManager
{
	public static void showMessage(string title, string message)
	{
		Debug.Log("[dialog] " + title + ": " + message);
	}
}
