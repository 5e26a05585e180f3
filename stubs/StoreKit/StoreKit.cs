// Stand-in for Stan's Assets IOS Native StoreKit (SA.IOSNative.StoreKit, SA.Common.Models) and IOSNativePopUpManager.
// There is no store here, so it answers unpaid: purchases are not enabled, the store fails to load, buying fails
// and restoring finds nothing.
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
		public static event Action<Result> OnStoreKitInitComplete = delegate { };
		public static event Action<PurchaseResult> OnTransactionComplete = delegate { };
		public static event Action<RestoreResult> OnRestoreComplete = delegate { };
		public static event Action<VerificationResponse> OnVerificationComplete = delegate { };

		static PaymentManager instance;

		static PaymentManager()
		{
			Engine.Resetting += () => {
				OnStoreKitInitComplete = delegate { };
				OnTransactionComplete = delegate { };
				OnRestoreComplete = delegate { };
				OnVerificationComplete = delegate { };
			};
		}

		List<Product> products = new List<Product>();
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

		// No store is reached from here: nothing can be bought.
		public bool IsInAppPurchasesEnabled
		{
			get { return false; }
		}

		/// <summary>
		/// The id is dropped, so Products stays empty, whereas the plug-in registers the id for the
		/// store to load.
		/// </summary>
		public void AddProductId(string id)
		{
		}

		public void LoadStore()
		{
			pending.Add(() => OnStoreKitInitComplete(new Result { Error = NoStore() }));
		}

		/// <summary>
		/// The purchase always fails here, with the error from NoStore, and the result comes on the
		/// next Update.
		/// </summary>
		public void BuyProduct(string productId)
		{
			pending.Add(() => OnTransactionComplete(new PurchaseResult { ProductIdentifier = productId, State = PurchaseState.Failed, Error = NoStore() }));
		}

		public void RestorePurchases()
		{
			pending.Add(() => OnRestoreComplete(new RestoreResult { Error = NoStore() }));
		}

		static Error NoStore()
		{
			return new Error(1, "Cannot connect to the store");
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
