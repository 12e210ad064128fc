/*
 * Holds one stock entry: its own Id, the Id of the catalog product it refers to, a name and the
 * quantity on hand.
 */
namespace MicroInventarioMVPConsole1
{
    internal class InventarioItem
    {
        public int Id { get; set; }
        public int IdDescripcion { get; set; }
        public string Nombre { get; set; }
        public int Stock { get; set; }

        public InventarioItem(int id, int idDescripcion, string nombre, int stock)
        {
            Id = id;
            IdDescripcion = idDescripcion;
            Nombre = nombre;
            Stock = stock;
        }

        public override string ToString()
        {
            // For example, the entry (2, 2, "Producto B", 25) prints as [2] Cod:(2) Producto B -
            // Stock: 25.
            return $"[{Id}] Cod:({IdDescripcion}) {Nombre} - Stock: {Stock}";
        }
    }
}
