using System.Reflection;

using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// What the codebooks ask of a business object beyond the business layer.
    /// </summary>
    public static class BusinessObjectExtensions
    {
        /// <summary>
        /// The public property of the object of that name; null when the object has none (a
        /// dotted path is not a property of the object itself).
        /// </summary>
        public static PropertyInfo GetPropertyInfoEx(this BaseBusinessObject businessObject, string propertyFullName)
        {
            return businessObject.GetType().GetProperty(propertyFullName);
        }
    }
}
