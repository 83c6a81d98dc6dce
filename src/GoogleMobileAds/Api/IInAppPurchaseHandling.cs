namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Possible results of a custom in-app purchase.
	/// </summary>
	public enum PurchaseResolutionType {
			/// <summary>
			/// Failure is the zero value, so a resolution that was never set reads as a failure.
			/// </summary>
			Failure,
			Success,
			Cancelled,
			/// <summary>
			/// InvalidProduct is kept separate from Failure, so an unknown product ID can be told
			/// apart from a purchase that failed.
			/// </summary>
			InvalidProduct
	}

	/// <summary>
	/// Object that contains information necessary to the finish an in-app purchase.
	/// </summary>
	public interface IInAppPurchaseResult {
		string ProductId {
			get;
		}

		/// <summary>
		/// Finishes the purchase for the product named by ProductId.
		/// </summary>
		void FinishPurchase ();
	}

	/// <summary>
	/// Default in-app purchase processor interface.
	/// </summary>
	public interface IDefaultInAppPurchaseProcessor {

		/// <summary>
		/// Gets the android public key.
		/// </summary>
		/// <value>The android public key.</value>
		string AndroidPublicKey { get; }

		/// <summary>
		/// Processes the completed in app purchase.
		/// </summary>
		/// <param name="result">Result containing information to finish the purchase.</param>
		void ProcessCompletedInAppPurchase (IInAppPurchaseResult result);

		/// <summary>
		/// Verifies that a purchase is valid.
		/// </summary>
		/// <returns><c>true</c>, if product ID is valid, <c>false</c> otherwise.</returns>
		/// <param name="sku">SKU (stock keeping unit) for your purchase.</param>
		bool IsValidPurchase (string sku);
	}

	/// <summary>
	/// Custom in-app purchase processor interface.
	/// </summary>
	public interface ICustomInAppPurchaseProcessor {

		/// <summary>
		/// Processes the in app purchase.
		/// </summary>
		/// <param name="purchase">Purchase.</param>
		void ProcessInAppPurchase (ICustomInAppPurchase purchase);
	}

	/// <summary>
	/// Custom in-app purchase.
	/// </summary>
	public interface ICustomInAppPurchase {

		/// <summary>
		/// Gets the product identifier.
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId { get; }

		/// <summary>
		/// Records the in app purchase resolution.
		/// </summary>
		/// <param name="resolution">Resolution.</param>
		void RecordResolution (PurchaseResolutionType resolution);
	}
}
