namespace onvif10_network {
    using System.ServiceModel;


}
