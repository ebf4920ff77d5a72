/*
 * Exposes a Microsoft UDDI service list through IServiceList: the operator is returned as stored,
 * while the truncation flag and service infos are converted by Converter each time they are read,
 * with nothing cached.
 */
using com.quavanex.uddiitf;
using Vector = java.util.Vector;

namespace com.quavanex.uddims
{
  public class ServiceListAdaptor : IServiceList{
    public Microsoft.Uddi.ServiceList      _serviceList;
    public ServiceListAdaptor(Microsoft.Uddi.ServiceList  serviceList){_serviceList=serviceList;}
    public virtual string                  getOperator(){return _serviceList.Operator;}
    public virtual bool                    getTruncated(){return Converter.fromTruncated(_serviceList.Truncated);}
    public virtual Vector                  getServiceInfos(){return Converter.fromServiceInfos(_serviceList.ServiceInfos);}
  }
}
