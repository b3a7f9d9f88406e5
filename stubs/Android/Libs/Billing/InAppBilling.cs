// Stand-in for the Xamarin.InAppBilling component (Google Play / Bazaar in-app billing): a store that answers unpaid.
// Nothing is ever bought through it; only a test's own call to RecordPurchase puts a purchase on record.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Xamarin.InAppBilling
{
	public static class ItemType
	{
		public const string Product = "inapp";
	}

	public class Purchase
	{
		public string ProductId { get; set; }
	}

	public interface IInAppBillingHelper
	{
		IList<Purchase> GetPurchases(string itemType);

		void LaunchPurchaseFlow(string sku, string itemType, string payload);

		void HandleActivityResult(int requestCode, Result resultCode, Intent data);
	}

	public class InAppBillingServiceConnection
	{
		// The store's purchase screen answers the activity with this request code.
		internal const int PurchaseRequestCode = 1001;

		static readonly List<Purchase> purchases = new List<Purchase>();
		readonly Activity activity;

		public InAppBillingServiceConnection(Activity activity, string publicKey)
		{
			this.activity = activity;
		}

		public event EventHandler OnConnected;

		public IInAppBillingHelper BillingHelper { get; private set; }

		// For tests only: the store then lists productId among the user's purchases.
		public static void RecordPurchase(string productId)
		{
			lock (purchases)
				purchases.Add(new Purchase { ProductId = productId });
		}

		// For tests only: the store forgets the purchases recorded so far.
		public static void ClearPurchases()
		{
			lock (purchases)
				purchases.Clear();
		}

		// The billing service binds a moment later, as a bound service does.
		public void Connect()
		{
			AndroidHost.Record("billing: connect");
			AndroidHost.Post(() =>
			{
				BillingHelper = new Helper(activity);
				OnConnected?.Invoke(this, EventArgs.Empty);
			}, 0, this);
		}

		public void Disconnected()
		{
			AndroidHost.RemovePosts(this);
			AndroidHost.Record("billing: disconnect");
		}

		sealed class Helper : IInAppBillingHelper
		{
			readonly Activity activity;

			public Helper(Activity activity)
			{
				this.activity = activity;
			}

			public IList<Purchase> GetPurchases(string itemType)
			{
				lock (purchases)
					return itemType == ItemType.Product ? new List<Purchase>(purchases) : new List<Purchase>();
			}

			// No purchase can be made here: the store's screen comes back cancelled.
			public void LaunchPurchaseFlow(string sku, string itemType, string payload)
			{
				AndroidHost.Record("billing: purchase of " + sku + " cancelled");
				AndroidHost.Post(() => activity.OnActivityResult(PurchaseRequestCode, Result.Canceled, null), 0, null);
			}

			public void HandleActivityResult(int requestCode, Result resultCode, Intent data)
			{
			}
		}
	}
}

namespace Xamarin.InAppBilling
{
	public partial class Resource
	{
		public partial class String
		{
			public static int library_name;
		}
	}
}
