/*
 * Defines a table type that adds nothing to CharacterRecordTables beyond default construction.
 */
using CharacterSetTablesMaster = BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
    public class EBL128Table : CharacterRecordTables
    {
        public EBL128Table() : base()
        {
        }
    }
}
