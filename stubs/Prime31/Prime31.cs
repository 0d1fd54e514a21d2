// Stand-in for the Prime31 AdMob and in-app purchase plug-ins: no ads and no store behind them. The
// store answers unpaid: every purchase fails with an error text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
	public static class AdMob
	{
		public static void hideBanner(bool shouldHide)
		{
			Console.WriteLine("AdMob: banner hidden " + shouldHide);
		}
	}

	public class IAPProduct
	{
		public string productId;

		public override string ToString()
		{
			return "IAPProduct " + productId;
		}
	}

	public static class IAP
	{
		public static void requestProductData(string[] iosProductIdentifiers, string[] androidProductIdentifiers, Action<List<IAPProduct>> completionHandler)
		{
			completionHandler(androidProductIdentifiers.Select(id => new IAPProduct { productId = id }).ToList());
		}

		public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
		{
			completionHandler(false, "no payment made for " + productId);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			if (obj is IEnumerable && !(obj is string))
				foreach (object item in (IEnumerable)obj)
					Console.WriteLine(item);
			else
				Console.WriteLine(obj);
		}
	}
}
