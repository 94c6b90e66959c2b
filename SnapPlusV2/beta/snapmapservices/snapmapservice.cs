namespace SnapPlusV2.beta.snapmapservices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="beta.snapmapservices.STOW")]
    public interface STOW {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/STOW/processFieldsbySnapMapFarmID", ReplyAction="http://tempuri.org/STOW/processFieldsbySnapMapFarmIDResponse")]
        SW.Entities.DTO.FarmDownload_DTO processFieldsbySnapMapFarmID(string SnapMapFarmID, string myAuth);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/STOW/processFieldsbySnapMapFarm", ReplyAction="http://tempuri.org/STOW/processFieldsbySnapMapFarmResponse")]
        SW.Entities.DTO.FarmDownload_DTO processFieldsbySnapMapFarm(SW.Entities.swFarm farm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/STOW/importFarmData", ReplyAction="http://tempuri.org/STOW/importFarmDataResponse")]
        string importFarmData(SW.Entities.DTO.FarmUpload_DTO farmup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/STOW/getFarm", ReplyAction="http://tempuri.org/STOW/getFarmResponse")]
        SW.Entities.swFarm getFarm(string SnapMapFarmID);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class STOWClient : System.ServiceModel.ClientBase<SnapPlusV2.beta.snapmapservices.STOW>, SnapPlusV2.beta.snapmapservices.STOW {
        
        public STOWClient() {
        }
        
        public STOWClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public STOWClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public STOWClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public STOWClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public SW.Entities.DTO.FarmDownload_DTO processFieldsbySnapMapFarmID(string SnapMapFarmID, string myAuth) {
            return base.Channel.processFieldsbySnapMapFarmID(SnapMapFarmID, myAuth);
        }
        
        public SW.Entities.DTO.FarmDownload_DTO processFieldsbySnapMapFarm(SW.Entities.swFarm farm) {
            return base.Channel.processFieldsbySnapMapFarm(farm);
        }
        
        public string importFarmData(SW.Entities.DTO.FarmUpload_DTO farmup) {
            return base.Channel.importFarmData(farmup);
        }
        
        public SW.Entities.swFarm getFarm(string SnapMapFarmID) {
            return base.Channel.getFarm(SnapMapFarmID);
        }
    }
}
