/*
 * A rule is either Condition (0), the default, or Action (1).
 */
using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum RuleType
    {
        Condition,
        Action
    }
}
