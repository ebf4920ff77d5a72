/*
 * Works out when a failed message should be redelivered and how many retries it has, using values
 * read from the message's system context.
 */
using System;
using Microsoft.BizTalk.Message.Interop;

namespace Microsoft.Samples.BizTalk.Adapters.BaseAdapter
{
	internal class ResubmitDetails
	{
		private int      _retryCount;
		private DateTime _redeliverAt;

		public ResubmitDetails()
		{
		}

		public int RetryCount
		{
			get { return _retryCount; }
			set { _retryCount = value; }
		}

		public DateTime RedeliverAt
		{
			get { return _redeliverAt; }
			set { _redeliverAt = value; }
		}

		public static ResubmitDetails GetResubmitDetails(IBaseMessage msg)
		{
			ResubmitDetails details = new ResubmitDetails();
			SystemMessageContext context = new SystemMessageContext(msg.Context);
			// RetryInterval is counted in minutes from the current local time. With an interval of
			// 5, the message is due 5 minutes from now.
			details.RedeliverAt = DateTime.Now.AddMinutes(context.RetryInterval);
			details.RetryCount = context.RetryCount;
			return details;
		}
	}
}
