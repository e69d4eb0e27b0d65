/*
 * Enumerates network types. Implicit members take 0 to 19, the explicit ones continue from 20 to
 * 26, and two aliases share BTDspRedcare's value.
 */
namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    using System.Diagnostics.CodeAnalysis;

    public enum SolroviaNetworkType
    {
        Undefined,
        TransparentSdlc,
        TransparentBisync,
        TransparentAsync,
        TransparentUnivac,

        /// <summary>
        /// The attribute only silences a spelling analysis warning and leaves SnaNrf's value at 5.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        SnaNrf,
        SnaPU2P1,
        Bisync,
        BurroughsAsync,
        BurroughsSync,
        X25,
        Dialup,
        SdlcPoll,
        SdlcX25,
        UdpIP,
        AsyncPoll,
        /// <summary>
        /// Value 16, shared with Redcare and RedCareProcessControl, so ToString on 16 may return
        /// any of the three names.
        /// </summary>
        BTDspRedcare,
        Pcp,
        EnhancedPcp,
        /// <summary>
        /// ContactId is 19, so the explicit values start just past it.
        /// </summary>
        ContactId,

        // Redcare events arrive on the BT DSP Redcare network.
        Redcare = BTDspRedcare,
        RedCareProcessControl = BTDspRedcare,

        // Names the Zendenex translators (077) use.
        BaseStationCommunication = 20,
        CpuPort = 21,
        DialupModuleSlot1 = 22,
        Na = 23,
        NetworkFailure = 24,
        NetworkModuleSlot1 = 25,
        NoNetworkMode = 26,
    }
}
