// Stand-in of the app store's purchase button. No store can be reached here: every purchase is
// answered unpaid (failed). Only a test's own call may set it to answer paid.
using UnityEngine.Events;

namespace UnityEngine.Purchasing
{
	public class IAPButton : MonoBehaviour
	{
		internal static bool answersPaid;

		public string productId;
		public UnityEvent onPurchaseComplete = new UnityEvent();
		public UnityEvent onPurchaseFailed = new UnityEvent();

		public void Purchase()
		{
			if (answersPaid) onPurchaseComplete.Invoke();
			else onPurchaseFailed.Invoke();
		}
	}
}
