/*
 * Read-only ITModelInfo view over a Microsoft UDDI tModel info, giving its key and name.
 */
using com.quavanex.uddiitf;
using Name = Microsoft.Uddi.Api.Name;
using TModelInfo = Microsoft.Uddi.ServiceType.TModelInfo;

namespace com.quavanex.uddims
{
  public class TModelInfoAdaptor : ITModelInfo{
    public TModelInfo      _tmodelInfo;
    public TModelInfoAdaptor(TModelInfo  tmodelInfo){_tmodelInfo=tmodelInfo;}
    /// <summary>
    /// Each call wraps the info's Name value in a new Name and a new NameAdaptor, so two calls
    /// never return the same object.
    /// </summary>
    public virtual IName                   getName(){return new NameAdaptor(new Name(_tmodelInfo.Name));}
    public virtual string                  getTModelKey(){return _tmodelInfo.TModelKey;}
  }
}
