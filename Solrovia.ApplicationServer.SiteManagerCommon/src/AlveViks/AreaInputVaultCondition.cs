/*
 * Area macro condition for active vault inputs, fixed to ConditionType.VaultInputActive. It
 * carries one flag, and writing that flag updates Selected.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaInputVaultCondition : OpenAreaCondition
    {
        private bool isAnyVaultInputActive;

        public AreaInputVaultCondition() : this(null)
        {
        }

        public AreaInputVaultCondition(OpenMacro macro) : base(ConditionType.VaultInputActive, macro)
        {
        }

        [DisplayExpression("OpenMacro_IsAnyVaultInputActive_")]
        public bool IsAnyVaultInputActive
        {
            get => isAnyVaultInputActive;
            // Each assignment writes "IsAnyVaultInputActive" into Selected and then keeps the new
            // value. Reads leave Selected as it was.
            set
            {
                Selected = "IsAnyVaultInputActive";
                isAnyVaultInputActive = value;
            }
        }

        public override bool Validate()
        {
            var valid = true;

            valid = base.Validate();

            return valid;
        }
    }
}
