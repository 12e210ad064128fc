/*
 * Represents one catalog product, an Id with a description, printed as the bracketed Id followed
 * by the description.
 */
namespace MicroInventarioMVPConsole1
{
    internal class Producto
    {
        public int Id { get; set; }
        public string Descripcion { get; set; }

        public Producto(int id, string descripcion)
        {
            Id = id;
            Descripcion = descripcion;
        }

        public override string ToString()
        {
            return $"[{Id}] {Descripcion}";
        }
    }
}
