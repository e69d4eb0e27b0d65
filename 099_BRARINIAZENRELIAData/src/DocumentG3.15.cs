using System.Net.Mail;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Exceptions;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Communication;
using BRARINIA.ZENRELIA.Contracts;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.UserSettings;
using Microsoft.Win32;
using BRARINIA.ZENRELIA.Printing;
using NaturalSortComparer;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling.DataTransfer;
using BRARINIA.ZENRELIA.Resources.Licensing;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Logging;
using BRARINIA.ZENRELIA.Utilities;
using File = System.IO.File;
using System.Media;
using BRARINIA.ZENRELIA.CommunicationGateway;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3 : IDocument
    {
    }
}
