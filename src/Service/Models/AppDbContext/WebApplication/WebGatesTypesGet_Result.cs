/*
 * Holds a type ID and name alongside a CFG type ID and name.
 */
namespace Service.Models.AppDbContext
{
    public class WebGatesTypesGet_Result
    {
        public int? TypeID { get; set; }

        public string TypeName { get; set; }

        public int? CFGTypeID { get; set; }

        public string CFGTypeName { get; set; }

    }
}
