/*
 * Subclasses IsmBaseFilter without adding any object types or properties.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    public class IsmModelDataFilter : IsmBaseFilter
    {
        public IsmModelDataFilter()
        {

        }
    }
}
