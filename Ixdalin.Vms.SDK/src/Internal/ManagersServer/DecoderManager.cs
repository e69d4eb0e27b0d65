/*
 * Gives callers decoder lookups and monitor control. Each public call checks its arguments, then
 * routes the work through the inherited Execute wrapper to either a DeviceManagerHelper<Decoder>
 * or the monitor service, which addresses the decoder by its logical number (LogNr). Lookups by
 * id, name or info list go to the helper, which builds each Decoder through GetDecoderByBigId so
 * that the logical number is filled in from device info. Display, text, sequence, layout and
 * volume calls go to the monitor service. A null argument throws SdkException wrapping
 * ArgumentNullException, while a decoder whose IsNull is true gets a neutral result (false, 0,
 * null, an empty object or no action) without any service call.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.Collections.Generic;
    using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
    using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

    /// <summary>
    /// Extends DeviceManager, so the generic device lookups and the name and connection-state
    /// queries also work through this instance.
    /// </summary>
    internal class DecoderManager : DeviceManager, IDecoderManager
    {
        /// <summary>
        /// Layout ids passed to SwitchLayout: DisableQuadView sends this one, and EnableQuadView
        /// sends QuadLayoutId.
        /// </summary>
        private const int SingleLayoutId = 1;
        private const int QuadLayoutId = 2;
        
        private readonly DeviceManagerHelper<Decoder> decoderManagerHelper;
        private readonly ISystemInformationManagerSdkService systemInformationManagerSdkService;
        private readonly IDeviceManagerSdkService deviceManagerSdkService;
        private readonly IMonitorManagerSdkService monitorManagerSdkService;

        internal DecoderManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IMonitorManagerSdkService monitorManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher)
            : base(
                systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher)
        {
            // The helper is typed to DeviceType.Decoder and uses GetDecoderByBigId as its factory,
            // so the decoders it returns carry a logical number looked up from device info rather
            // than a fixed 0.
            this.decoderManagerHelper = new DeviceManagerHelper<Decoder>(
                systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher,
                DeviceType.Decoder,
                this.GetDecoderByBigId);
            this.systemInformationManagerSdkService = systemInformationManagerSdkService;
            this.deviceManagerSdkService = deviceManagerSdkService;
            this.monitorManagerSdkService = monitorManagerSdkService;
        }

        public Decoder GetDecoderById(Guid id)
        {
            return this.Execute(() => this.decoderManagerHelper.GetDeviceById(id));
        }

        public Decoder GetDecoderByName(string name)
        {
            return this.Execute(() => this.decoderManagerHelper.GetDeviceByName(name));
        }

        public Decoder GetDecoderByLogicalNumber(int logicalNumber)
        {
            if (logicalNumber <= 0)
            {
                // A logical number of 0 or below yields an empty decoder (both ids Guid.Empty,
                // number 0) with no server call; for example, -3 returns this same shape.
                return new Decoder(Guid.Empty, Guid.Empty, 0);
            }

            // The lookup filters by DeviceType.Decoder and passes Guid.Empty as the server id;
            // only this call runs inside Execute, and the conversion on the next line runs after
            // it.
            var bigId = this.Execute(() => this.deviceManagerSdkService.GetDeviceIdByLogNumber(logicalNumber, (int)DeviceType.Decoder, Guid.Empty));
            return this.decoderManagerHelper.BigIdToDeviceId(bigId);
        }

        public IList<DeviceInfo<Decoder>> GetDecoderInfoList()
        {
            return this.Execute(() => this.decoderManagerHelper.GetDeviceInfoList());
        }

        /// <summary>
        /// Overrides the base with no work, so calling GetInitialStates on a DecoderManager loads
        /// no states through either the decoder helper or the inherited device helper.
        /// </summary>
        public override void GetInitialStates()
        {
        }

        public void DisplayOsd(Decoder decoder, string message)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                return;
            }

            // The message is forwarded unchanged to SetText for the decoder's logical number.
            this.Execute(() => this.monitorManagerSdkService.SetText(decoder.LogNr, message));
        }

        public bool DisplayCamera(Decoder decoder, Camera camera)
        {
            // The service call is wrapped in a lambda so that it runs only after the shared guard
            // in the private DisplayCamera has checked both arguments.
            return this.DisplayCamera(
                decoder,
                camera,
                () => this.monitorManagerSdkService.DisplayCamera(decoder.LogNr, camera.ToBigId()));
        }

        public bool DisplayPanoramicCameraAtPredefinedPosition(Decoder decoder, Camera camera, int predefinedPosition)
        {
            return this.DisplayCamera(
                decoder,
                camera,
                () =>
                    {
                        // This check sits inside the lambda, so it runs only after the decoder and
                        // camera pass the shared guard, and it runs within Execute; with an IsNull
                        // decoder or camera, even a position of 0 returns false without throwing.
                        if (predefinedPosition <= 0)
                        {
                            throw new SdkException(
                                new ArgumentOutOfRangeException(
                                    "predefinedPosition",
                                    "Value predefinedPosition cannot be less or equal 0."));
                        }

                        return this.monitorManagerSdkService.DisplayPanoramicCameraAtPredefinedPosition(
                            decoder.LogNr,
                            camera.ToBigId(),
                            predefinedPosition);
                    });
        }

        /// <summary>
        /// Shared guard for the display methods: a null decoder or camera throws, an IsNull one
        /// returns false, and only otherwise is the supplied delegate invoked through Execute,
        /// whose bool result is returned.
        /// </summary>
        private bool DisplayCamera(Decoder decoder, Camera camera, Func<bool> tryDisplayCamera)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (camera == null)
            {
                throw new SdkException(new ArgumentNullException("camera"));
            }

            if (decoder.IsNull || camera.IsNull)
            {
                return false;
            }

            return this.Execute(tryDisplayCamera);
        }

        public Sequence DisplaySequence(Decoder decoder, SequenceSeed seed)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (seed == null)
            {
                throw new SdkException(new ArgumentNullException("seed"));
            }

            if (decoder.IsNull || seed.IsNull)
            {
                return new Sequence(Guid.Empty, Guid.Empty);
            }

            return this.Execute(() =>
            {
                // The seed's Id and ServerId are combined into a BigId for the service, and the
                // BigId it returns is split back into a Sequence by DeviceId and ServerId.
                var bigId = this.monitorManagerSdkService.DisplaySequence(decoder.LogNr, Extenders.CreateBigId(seed.Id, seed.ServerId));
                return new Sequence(bigId.DeviceId, bigId.ServerId);
            });
        }

        public Sequence GetSequenceOnDecoder(Decoder decoder)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                return new Sequence(Guid.Empty, Guid.Empty);
            }

            return this.Execute(() =>
            {
                // The running sequence comes back as a BigId whose DeviceId and ServerId become
                // the returned Sequence.
                var bigId = this.monitorManagerSdkService.GetRunningSequence(decoder.LogNr);
                return new Sequence(bigId.DeviceId, bigId.ServerId);
            });
        }

        public void Clear(Decoder decoder)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                return;
            }

            this.Execute(() => this.monitorManagerSdkService.Clear(decoder.LogNr));
        }

        public Camera GetDisplayedCamera(Decoder decoder)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                // Same empty-object convention as the sequence getters: an IsNull decoder yields a
                // Camera with both ids Guid.Empty.
                return new Camera(Guid.Empty, Guid.Empty);
            }

            return this.Execute(
                () =>
                {
                    var bigId = this.monitorManagerSdkService.GetDisplayedCamera(decoder.LogNr);
                    return new Camera(bigId.DeviceId, bigId.ServerId);
                });
        }

        public bool IsCameraDisplayable(Camera camera)
        {
            if (camera == null)
            {
                throw new SdkException(new ArgumentNullException("camera"));
            }

            if (camera.IsNull)
            {
                return false;
            }

            // No decoder is involved here: the monitor argument is the constant 0, and only the
            // camera's BigId varies between calls.
            return this.Execute(
                () => { return this.monitorManagerSdkService.CanCameraBeDisplayed(0, camera.ToBigId()); });
        }

        public bool EnableQuadView(Decoder decoder)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                return false;
            }

            // Sends QuadLayoutId (2); DisableQuadView below sends SingleLayoutId (1) through the
            // same SwitchLayout call, and the service's bool is returned.
            return this.Execute(
                () => { return this.monitorManagerSdkService.SwitchLayout(decoder.LogNr, QuadLayoutId); });
        }

        public bool DisableQuadView(Decoder decoder)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                return false;
            }

            return this.Execute(
                () => { return this.monitorManagerSdkService.SwitchLayout(decoder.LogNr, SingleLayoutId); });
        }

        public int GetVolume(Decoder decoder)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                return 0;
            }

            return this.Execute(() => { return this.monitorManagerSdkService.GetVolume(decoder.LogNr); });
        }

        public void SetVolume(Decoder decoder, int volume)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                return;
            }

            // The volume is forwarded as given; this method applies no range or clamping of its
            // own.
            this.Execute(() => this.monitorManagerSdkService.SetVolume(decoder.LogNr, volume));
        }

        public IList<DisplayLayout> GetSupportedDisplayLayouts(Decoder decoder)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                // Returns null rather than an empty list for an IsNull decoder, so callers must
                // check before iterating.
                return null;
            }

            return this.Execute(() => this.monitorManagerSdkService.GetSupportedDisplayLayouts(decoder.LogNr));
        }

        public DisplayLayout GetSelectedDisplayLayout(Decoder decoder)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                return null;
            }

            return this.Execute(() => this.monitorManagerSdkService.GetSelectedDisplayLayout(decoder.LogNr));
        }

        public bool SetDisplayLayout(Decoder decoder, DisplayLayout displayLayout)
        {
            if (decoder == null)
            {
                throw new SdkException(new ArgumentNullException("decoder"));
            }

            if (decoder.IsNull)
            {
                return false;
            }

            // The layout's LayoutID goes to the same SwitchLayout call as the quad-view methods,
            // so a layout with id 2 produces the same request as EnableQuadView.
            return this.Execute(
                () => { return this.monitorManagerSdkService.SwitchLayout(decoder.LogNr, displayLayout.LayoutID); });
        }

        /// <summary>
        /// Factory used by decoderManagerHelper. An empty BigId skips the device-info request and
        /// gets logical number 0; otherwise TryGetDeviceInfo is asked, and a null answer also gives
        /// 0. For example, info reporting LogicalNumber 12 yields Decoder(id.DeviceId, id.ServerId,
        /// 12).
        /// </summary>
        private Decoder GetDecoderByBigId(BigId id)
        {
            return this.Execute(() =>
            {
                var deviceProperties = id.IsEmpty ? null : this.deviceManagerSdkService.TryGetDeviceInfo(id);
                return new Decoder(id.DeviceId, id.ServerId, deviceProperties?.LogicalNumber ?? 0);
            });
        }
    }
}
