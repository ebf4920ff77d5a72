/*
 * Wraps a Microsoft UDDI tModel so code written against ITModel can read and edit it. String
 * properties pass straight through to the wrapped object. Descriptions, category bag, identifier
 * bag and overview doc go through paired Converter methods: from-methods on reads, to-methods on
 * writes. Setters change the wrapped tModel itself, so a later getter sees the new value.
 */
using com.quavanex.uddiitf;
using Vector = java.util.Vector;

namespace com.quavanex.uddims
{
  public class TModelAdaptor : ITModel{
    /// <summary>
    /// Public, so other code can read or replace the wrapped tModel; every accessor below goes
    /// through this field at call time.
    /// </summary>
    public Microsoft.Uddi.ServiceType.TModel      _tModel;
    public TModelAdaptor(Microsoft.Uddi.ServiceType.TModel  tModel){_tModel=tModel;}
    public virtual string                  getTModelKey(){return _tModel.TModelKey;}
    public virtual void                    setTModelKey(string tModelKey){_tModel.TModelKey=tModelKey;}
    public virtual string                  getOperator(){return _tModel.Operator;}
    /// <summary>
    /// The @ prefix lets the C# keyword operator serve as the parameter name.
    /// </summary>
    public virtual void                    setOperator(string @operator){_tModel.Operator=@operator;}
    public virtual string                  getAuthorizedName(){return _tModel.AuthorizedName;}
    public virtual void                    setAuthorizedName(string authorizedName){_tModel.AuthorizedName=authorizedName;}
    public virtual string                  getName(){return _tModel.Name;}
    public virtual void                    setName(string name){_tModel.Name=name;}
    public virtual Vector                  getDescriptions(){return Converter.fromDescriptions(_tModel.Descriptions);}
    /// <summary>
    /// Replaces the tModel's whole description collection with the converted vector instead of
    /// merging into it; a later getDescriptions converts that stored value again.
    /// </summary>
    public virtual void                    setDescriptions(Vector descriptions){_tModel.Descriptions=Converter.toDescriptions(descriptions);}
    public virtual Vector                  getCategoryBag(){return Converter.fromCategoryBag(_tModel.CategoryBag);}
    public virtual void                    setCategoryBag(Vector categoryBag){_tModel.CategoryBag=Converter.toCategoryBag(categoryBag);}
    public virtual Vector                  getIdentifierBag(){return Converter.fromIdentifierBag(_tModel.IdentifierBag);}
    public virtual void                    setIdentifierBag(Vector identifierBag){_tModel.IdentifierBag=Converter.toIdentifierBag(identifierBag);}
    public virtual IOverviewDoc            getOverviewDoc(){return Converter.fromOverviewDoc(_tModel.OverviewDoc);}
    public virtual void                    setOverviewDoc(IOverviewDoc overviewDoc){_tModel.OverviewDoc=Converter.toOverviewDoc(overviewDoc);}
  }
}
