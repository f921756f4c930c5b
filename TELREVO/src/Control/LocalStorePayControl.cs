/*
 * Keeps a static list of order IDs loaded once from storage under a fixed key. Each add or remove
 * rewrites the whole list to that key as JSON, starting from an empty list if storage held none.
 */
using System.Collections.Generic;
using Framework.Services;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace TELREVO.Control
{
	public class LocalStorePayControl
	{
		public const string Key = "LocalPay_APP";
		public static List<string> ListProducts = DependencyService.Get<IStorageService>().Get<List<string>>(Key);

		public static void DeleOrder(string orderID)
		{
			if (ListProducts == null)
				ListProducts = new List<string>();
			// Remove drops only the first matching ID. An absent ID leaves the list unchanged, but
			// the list is still saved.
			ListProducts.Remove(orderID);
			string json = JsonConvert.SerializeObject(ListProducts);
			DependencyService.Get<IStorageService>().Save<string>(Key, json);
		}

		public static void SaveOrder(string orderID)
		{
			if (ListProducts == null)
				ListProducts = new List<string>();
			ListProducts.Add(orderID);
			string json = JsonConvert.SerializeObject(ListProducts);
			DependencyService.Get<IStorageService>().Save<string>(Key, json);
		}
	}
}
