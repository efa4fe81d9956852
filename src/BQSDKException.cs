using System;

namespace BillQuickSDK2013
{
    /// <summary>
    /// Thrown by the record setters and getters. Code tells the kind of failure: 1000 for a value
    /// over its length limit, 1011 and 1012 for an ID that is unassigned or not in the database.
    /// </summary>
    public class BQSDKException : Exception
    {
        public BQSDKException(string message)
            : base(message)
        {
        }

        public int Code { get; set; }
    }
}
