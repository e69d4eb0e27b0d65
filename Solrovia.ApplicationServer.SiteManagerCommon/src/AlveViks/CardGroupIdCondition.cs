using System;
using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Card group id condition: true for a card of the group chosen in ObjectIds.
    /// </summary>
    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.AccessCard, ConditionExpression = true)]
    public class CardGroupIdCondition : OpenMacroExpression
    {
        public CardGroupIdCondition() : this(null)
        {
        }

        public CardGroupIdCondition(OpenMacro macro) : base(OpenAlveVikType.AccessCard, true, macro)
        {
        }

        [AlveVikType(OpenAlveVikType.UserGroup)]
        public override List<long> ObjectIds
        {
            get
            {
                Selected = "GroupId";
                return base.ObjectIds;
            }
        }

        [DisplayExpression]
        public long GroupId
        {
            get { return ObjectIds.Count > 0 ? ObjectIds[0] : 0; }
        }

        public override bool Validate()
        {
            bool isValidated = base.Validate();
            if (Filter != FilterType.All)
            {
                isValidated = false;
                ErrorMessage = "OpenMacroExpression_Objects_FilterShouldBeAll";
            }

            return isValidated;
        }
    }
}
