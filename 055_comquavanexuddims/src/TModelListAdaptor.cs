/*
 * Exposes a Microsoft UDDI tModel list through ITModelList with no setters: the operator is
 * returned as stored, while the truncation flag and tModel infos are converted by Converter on
 * each call.
 */
using com.quavanex.uddiitf;
using Vector = java.util.Vector;
using TModelList = Microsoft.Uddi.TModelList;

namespace com.quavanex.uddims
{
  public class TModelListAdaptor : ITModelList{
    public TModelList      _tmodelList;
    public TModelListAdaptor( TModelList tmodelList){_tmodelList=tmodelList;}
    public virtual string                  getOperator(){return _tmodelList.Operator;}
    public virtual bool                    getTruncated(){return Converter.fromTruncated(_tmodelList.Truncated);}
    public virtual Vector                  getTModelInfos(){return Converter.fromTModelInfos(_tmodelList.TModelInfos);}
  }
}
