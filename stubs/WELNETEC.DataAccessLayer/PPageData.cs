// Stand-in for the host's property pages: a node's settings, one value per descriptor ID (the
// number of the property enum member), with the defaults its node type registered.
using System;
using System.Collections.Generic;

namespace WELNETEC.DataAccessLayer
{
    /// <summary>A property a node type has, with its default value.</summary>
    public class NodeTypeParamDesc
    {
        public NodeType NodeType { get; set; }
        public int DescID { get; set; }
        public string Name { get; set; }
        public object DefaultValue { get; set; }
    }
}

namespace WELNETEC
{
    using WELNETEC.DataAccessLayer;

    /// <summary>The property values of one node, read and written through property enum members (T names the page).</summary>
    public class PPageData<T> where T : struct
    {
        private readonly Node m_pNode;
        private readonly MainDB m_pDB;
        private readonly Dictionary<int, object> m_pValues;

        public PPageData(Node pNode, MainDB pDB)
        {
            m_pNode = pNode;
            m_pDB = pDB;
            m_pValues = new Dictionary<int, object>(pNode.Properties.Count);
            foreach (var p in pNode.Properties)
                m_pValues[int.Parse(p.Key)] = p.Value;
        }

        public Node Node => m_pNode;

        public object this[Enum eParam]
        {
            get { return GetParam(eParam); }
            set { SetParam(eParam, value); }
        }

        public object GetParam(Enum eParam)
        {
            int id = Convert.ToInt32(eParam);
            object value;
            if (m_pValues.TryGetValue(id, out value))
                return value;
            NodeTypeParamDesc pDesc = m_pDB?.GetNodeTypeParamDesc(m_pNode.NodeType, id);
            return pDesc?.DefaultValue;
        }

        public void SetParam(Enum eParam, object value)
        {
            m_pValues[Convert.ToInt32(eParam)] = value;
        }

        public int GetInt(Enum eParam) => Convert.ToInt32(GetParam(eParam));

        public bool GetBool(Enum eParam) => Convert.ToBoolean(GetParam(eParam));

        public string GetString(Enum eParam) => Convert.ToString(GetParam(eParam));

        /// <summary>Writes the values back to the node.</summary>
        public void Save()
        {
            foreach (var p in m_pValues)
                m_pNode.Properties[p.Key.ToString()] = p.Value;
        }
    }
}
