/*
 * An abstract plugin factory for chip drivers: subclasses convert EncodingDeviceConfig to and from
 * XML, create a default config and create a SoftwareCard.
 */
namespace DataWriterReaderLib {
    public abstract class ChipDriverFactory : PluginFactory<ChipDriverFactory, IEncodingDevice, EncodingDeviceConfig> {
        public abstract string GetEncodingDeviceConfigXml(EncodingDeviceConfig config);
        public abstract EncodingDeviceConfig CreateEncodingDeviceConfigFromXml(string xml);
        public abstract EncodingDeviceConfig CreateEncodingDeviceConfig();
        public abstract SoftwareCard CreateSoftwareCard();
    }
}
