/*
 * A request type that holds one settable flag named Cancel and no other logic.
 */
namespace App
{
	public sealed class CancelRequest : RequestBase
	{
		private bool mCancel;

		public bool Cancel
		{
			get
			{
				return mCancel;
			}
			set
			{
				mCancel = value;
			}
		}
	}
}
