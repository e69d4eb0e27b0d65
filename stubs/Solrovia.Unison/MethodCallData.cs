// Stand-in for the building-management host (Solrovia.Unison): a method call an operator (or an
// alarm's acknowledge/reset) sends to a node, with its parameters and the response it gets.
using System;
using WELNETEC.DataAccessLayer;
using Solrovia.Unison.Abstractions.Enums;

namespace WELNETEC.Devices
{
    /// <summary>The alarm a method call refers to (acknowledge/reset of an event's status).</summary>
    public class AlarmData
    {
        public Term Term { get; set; }
        public string Cookie { get; set; }
    }

    public class Term
    {
        public Event Event { get; set; }
        public Node Node { get; set; }
    }

    public class MethodCallData
    {
        private static int s_iNextPk;
        private readonly Node m_pParams = new Node();

        public MethodCallData(Node pNode, int iMethodID)
        {
            Node = pNode;
            MethodNumber = iMethodID;
            MethodCallPK = System.Threading.Interlocked.Increment(ref s_iNextPk);
        }

        public Node Node { get; }
        public int MethodNumber { get; }
        public int MethodCallPK { get; }
        public string CauseText { get; set; } = string.Empty;
        public AlarmData Alarm { get; set; }
        public object Tag { get; set; }

        /// <summary>The last response given to the call.</summary>
        public MethodResponseStatus? ResponseStatus { get; private set; }
        public string ResponseText { get; private set; }
        public int Progress { get; private set; }

        /// <summary>The call's parameters (by the member numbers of enum T).</summary>
        public PPageData<T> GetPropertyPageData<T>(MainDB pDB) where T : struct
        {
            return new PPageData<T>(m_pParams, pDB);
        }

        /// <summary>Sets a parameter of the call, as the caller's dialog does.</summary>
        public void SetParam(Enum eParam, object value)
        {
            m_pParams.Properties[Convert.ToInt32(eParam).ToString()] = value;
        }

        public void MakeHandledResponse(string strResult, bool bShowResult = false)
        {
            ResponseStatus = MethodResponseStatus.Success;
            ResponseText = strResult;
        }

        public void MakeCanceledResponse(string strReason, bool bShowResult = true)
        {
            ResponseStatus = MethodResponseStatus.Canceled;
            ResponseText = strReason;
        }

        public void MakeProgressResponse(int iPercent)
        {
            Progress = iPercent;
        }
    }

    public class MethodCallData<TMethod> : MethodCallData where TMethod : struct
    {
        public MethodCallData(Node pNode, TMethod eMethod) : base(pNode, Convert.ToInt32(eMethod))
        {
        }

        public TMethod MethodID => (TMethod)Enum.ToObject(typeof(TMethod), MethodNumber);
    }
}
