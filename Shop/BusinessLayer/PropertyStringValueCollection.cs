/*
 * Holds string property values on top of BasicCollection. Only the constructor that takes an owner
 * adds sorting, by the PropertyTextValue constraint, to both the view filter and the dynamic SQL.
 */
using System.Data.SqlClient;

using Quaretix.InShop.BusinessLayer.DynSql;

namespace Quaretix.InShop.BusinessLayer {
  /// <summary>
  /// <p>
  /// Kolekce hodnot ... string
  /// </p>
  /// </summary>
  public class PropertyStringValueCollection : BasicCollection {

    /// <summary>
    /// Constructor
    /// </summary>
    public PropertyStringValueCollection(BusinessCore inpBussinessCore, string Name) : base(inpBussinessCore,Name) {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public PropertyStringValueCollection(BusinessCore inpBussinessCore, string Name, BaseBusinessObject Owner) : base(inpBussinessCore, Name, Owner) {

      //Add ordering
      DynSql.Ordering order = new DynSql.Ordering(_BusinessCore.Config.GetConstraint("PropertyTextValue"));
      this.ViewFilter.Ordering.Add(order);
      // A second Ordering is built from the same constraint so the view filter and the dynamic SQL
      // each hold their own object.
      order = new Quaretix.InShop.BusinessLayer.DynSql.Ordering(_BusinessCore.Config.GetConstraint("PropertyTextValue"));
      this.DynamicSql.Ordering.Add(order);

    }

    /// <summary>
    /// Adds no ordering of its own.
    /// </summary>
    public PropertyStringValueCollection(BasicCollection ParentCollection) : base(ParentCollection) { }


  }
}
