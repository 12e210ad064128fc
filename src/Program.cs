/*
 * Runs a console menu over two in-memory lists: a product catalog and a stock inventory whose
 * entries point back to catalog Ids. Main seeds both lists with matching entries, then loops
 * drawing the menu, reading a choice and dispatching to a handler until option 7 is chosen. The
 * handlers share the two static lists: adding an inventory entry looks up the catalog, and stock
 * movements change the Stock of an existing entry in place. Nothing is saved, so every run starts
 * from the seeded data.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MicroInventarioMVPConsole1
{
    internal class Program
    {

        /// <summary>
        /// Catalog products; AgregarCatalogo keeps their Ids distinct, and AgregarInventario looks
        /// products up here by Id.
        /// </summary>
        static List<Producto> catalogo = new List<Producto>();
        /// <summary>
        /// Stock entries; MovimientoStock searches them by Id, and IdDescripcion links each one to
        /// a catalog product.
        /// </summary>
        static List<InventarioItem> inventario = new List<InventarioItem>();

        static void Main(string[] args)
        {
            // Seeds 23 products with Ids 1 to 23; the inventory below gets one entry per product
            // with the same Id and name.
            catalogo.Add(new Producto(1, "Producto A"));
            catalogo.Add(new Producto(2, "Producto B"));
            catalogo.Add(new Producto(3, "Producto C"));
            catalogo.Add(new Producto(4, "Producto D"));
            catalogo.Add(new Producto(5, "Producto E"));
            catalogo.Add(new Producto(6, "Producto F"));
            catalogo.Add(new Producto(7, "Producto G"));
            catalogo.Add(new Producto(8, "Producto H"));
            catalogo.Add(new Producto(9, "Producto I"));
            catalogo.Add(new Producto(10, "Producto J"));
            catalogo.Add(new Producto(11, "Producto K"));
            catalogo.Add(new Producto(12, "Producto L"));
            catalogo.Add(new Producto(13, "Producto LL"));
            catalogo.Add(new Producto(14, "Producto M"));
            catalogo.Add(new Producto(15, "Producto N"));
            catalogo.Add(new Producto(16, "Producto O"));
            catalogo.Add(new Producto(17, "Producto P"));
            catalogo.Add(new Producto(18, "Producto Q"));
            catalogo.Add(new Producto(19, "Producto R"));
            catalogo.Add(new Producto(20, "Producto S"));
            catalogo.Add(new Producto(21, "Producto T"));
            catalogo.Add(new Producto(22, "Producto V"));
            catalogo.Add(new Producto(23, "Producto W"));

            // Stock cycles through 10, 25 and 15, and entry Ids run 1 to 23, so the Count + 1 rule
            // in AgregarInventario gives 24 for the next entry.
            inventario.Add(new InventarioItem(1, 1, "Producto A", 10));
            inventario.Add(new InventarioItem(2, 2, "Producto B", 25));
            inventario.Add(new InventarioItem(3, 3, "Producto C", 15));
            inventario.Add(new InventarioItem(4, 4, "Producto D", 10));
            inventario.Add(new InventarioItem(5, 5, "Producto E", 25));
            inventario.Add(new InventarioItem(6, 6, "Producto F", 15));
            inventario.Add(new InventarioItem(7, 7, "Producto G", 10));
            inventario.Add(new InventarioItem(8, 8, "Producto H", 25));
            inventario.Add(new InventarioItem(9, 9, "Producto I", 15));
            inventario.Add(new InventarioItem(10, 10, "Producto J", 10));
            inventario.Add(new InventarioItem(11, 11, "Producto K", 25));
            inventario.Add(new InventarioItem(12, 12, "Producto L", 15));
            inventario.Add(new InventarioItem(13, 13, "Producto LL", 10));
            inventario.Add(new InventarioItem(14, 14, "Producto M", 25));
            inventario.Add(new InventarioItem(15, 15, "Producto N", 15));
            inventario.Add(new InventarioItem(16, 16, "Producto O", 10));
            inventario.Add(new InventarioItem(17, 17, "Producto P", 25));
            inventario.Add(new InventarioItem(18, 18, "Producto Q", 15));
            inventario.Add(new InventarioItem(19, 19, "Producto R", 10));
            inventario.Add(new InventarioItem(20, 20, "Producto S", 25));
            inventario.Add(new InventarioItem(21, 21, "Producto T", 15));
            inventario.Add(new InventarioItem(22, 22, "Producto V", 10));
            inventario.Add(new InventarioItem(23, 23, "Producto W", 25));

            // UTF-8 output is set so the block characters and emoji in the menu can be written.
            Console.OutputEncoding = Encoding.UTF8;
            bool salir = false;
            while (!salir)
            {
                // Each pass clears the screen, so the pause at the bottom of the loop is what
                // keeps a handler's output visible.
                Console.Clear();

                // HEADER SUPERIOR (brileTia Systems & Version)
                Console.ForegroundColor = ConsoleColor.DarkGray;
                Console.WriteLine("\n   " + "brileTia systems".PadRight(45) + "v1.0.2026");

                // MARCO SIMÉTRICO (CYAN)
                Console.ForegroundColor = ConsoleColor.Cyan;
                Console.WriteLine("   ▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄");

                // The title row uses a cyan background between the two side blocks; ResetColor
                // clears both colors before the right block is drawn in cyan.
                Console.Write("   █");
                Console.BackgroundColor = ConsoleColor.Cyan;
                Console.ForegroundColor = ConsoleColor.Black;
                Console.Write("             MVP: MASTER INVENTARY 2026            ");
                Console.ResetColor();
                Console.ForegroundColor = ConsoleColor.Cyan;
                Console.WriteLine("█");

                Console.WriteLine("   ▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀");
                Console.ResetColor();
                Console.WriteLine("1. 📖 Ver catálogo");
                Console.WriteLine("2. 📥 Agregar producto al catalogo");
                Console.WriteLine("3. 🏢 Ver inventario");
                Console.WriteLine("4. 📦 Agregar producto al inventario");
                Console.WriteLine("5. ➕ Ingresar stock");
                Console.WriteLine("6. ➖ Retirar stock");
                Console.WriteLine("7. ❌ Salir");

                Console.Write("Seleccione una opción: ");
                // The raw line is matched as text, so input such as " 1" or "01" falls to the
                // default branch.
                string opcion = Console.ReadLine();

                switch (opcion)
                {
                    case "1":
                        MostrarCatalogo();
                        break;
                    case "2":
                        AgregarCatalogo();
                        break;
                    case "3":
                        MostrarInventario();
                        break;
                    case "4":
                        AgregarInventario();
                        break;
                    case "5":
                        MovimientoStock(true);
                        break;
                    case "6":
                        MovimientoStock(false);
                        break;
                    // Only this option ends the loop; the pause below still runs once more before
                    // Main returns.
                    case "7":
                        salir = true;
                        break;
                    default:
                        Console.WriteLine("Opción inválida.");
                        break;
                }

                Console.WriteLine("\nPresione una tecla para continuar...");
                // Waits for any key, so the result of every choice, an invalid one included, stays
                // on screen until acknowledged.
                Console.ReadKey();
            }
        }

        /// <summary>
        /// Prints products in list order, which is the order they were added.
        /// </summary>
        static void MostrarCatalogo()
        {
            Console.WriteLine("\n=== CATÁLOGO ===");
            foreach (var p in catalogo)
            {
                Console.WriteLine(p);
            }
        }

        static void MostrarInventario()
        {
            Console.WriteLine("\n=== INVENTARIO ===");
            foreach (var i in inventario)
            {
                Console.WriteLine(i);
            }
        }

        /// <summary>
        /// Books a movement against one stock entry: true adds the quantity, false subtracts it
        /// only when enough stock is on hand. An Id or quantity that is not a number, or a negative
        /// quantity, is refused.
        /// </summary>
        static void MovimientoStock(bool ingreso)
        {
            Console.Clear();
            MostrarInventario();
            Console.Write("\nIngrese ID del inventario: ");
            // An Id that is not a number finds no entry.
            bool esNumero = int.TryParse(Console.ReadLine(), out int id);

            // Find returns the first entry with a matching Id, or null, which leads to the
            // not-found message.
            var item = esNumero ? inventario.Find(i => i.Id == id) : null;
            if (item != null)
            {
                Console.Write("Cantidad: ");
                // A negative quantity is refused, as it would turn an intake into a withdrawal
                // and a withdrawal into an intake.
                if (!int.TryParse(Console.ReadLine(), out int cantidad) || cantidad < 0)
                {
                    Console.WriteLine("Cantidad inválida.");
                }
                else if (ingreso)
                {
                    // A quantity of 0 passes and leaves the stock unchanged.
                    item.Stock += cantidad;
                    Console.WriteLine("Stock ingresado correctamente.");
                }
                else
                {
                    // Withdrawing exactly the stock on hand is allowed: stock 10 and quantity 10
                    // leaves 0, while 11 is refused and stock stays 10.
                    if (item.Stock >= cantidad)
                    {
                        item.Stock -= cantidad;
                        Console.WriteLine("Stock retirado correctamente.");
                    }
                    else
                    {
                        Console.WriteLine("No hay suficiente stock.");
                    }
                }
            }
            else
            {
                Console.WriteLine("Item no encontrado.");
            }
        }

        /// <summary>
        /// Creates an inventory entry for an existing catalog product, listing both catalog and
        /// inventory first so the user can pick an Id.
        /// </summary>
        static void AgregarInventario()
        {
            Console.Clear();
            MostrarCatalogo();
            MostrarInventario();
            Console.Write("\nIngrese ID del producto del catálogo: ");
            bool esNumero = int.TryParse(Console.ReadLine(), out int idDescripcion);

            // A non-numeric Id skips the lookup and reaches the not-found branch.
            var prodCat = esNumero ? catalogo.Find(p => p.Id == idDescripcion) : null;
            if (prodCat != null)
            {
                Console.Write("Ingrese stock inicial: ");
                if (!int.TryParse(Console.ReadLine(), out int stock) || stock < 0)
                {
                    Console.WriteLine("Cantidad inválida.");
                    // Returns before any entry is created, so a rejected stock leaves the
                    // inventory unchanged.
                    return;
                }

                // The new Id is the entry count plus one: with the 23 seeded entries it is 24.
                // Nothing checks whether the product already has an entry, so several entries can
                // share one catalog Id.
                int nuevoId = inventario.Count + 1;

                // IdDescripcion records the catalog Id, and Nombre takes the catalog description
                // as it is at this moment.
                inventario.Add(new InventarioItem(nuevoId, idDescripcion, prodCat.Descripcion, stock));
                Console.WriteLine("Producto agregado al inventario exitosamente.");
            }
            else
            {
                Console.WriteLine("Producto de catálogo no encontrado.");
            }
        }

        /// <summary>
        /// Adds a product under an Id typed by the user, refusing a non-numeric Id or one already
        /// in the catalog.
        /// </summary>
        static void AgregarCatalogo()
        {
            Console.Clear();
            MostrarCatalogo();

            Console.Write("\nIngrese nuevo ID para el producto: ");
            if (!int.TryParse(Console.ReadLine(), out int id))
            {
                Console.WriteLine("ID inválido.");
            }
            else if (catalogo.Exists(p => p.Id == id))
            {
                Console.WriteLine("Ya existe un producto con ese ID.");
            }
            else
            {
                Console.Write("Ingrese descripción del producto: ");
                string descripcion = Console.ReadLine();

                // The new product is only in the catalog; it shows in the inventory once option 4
                // adds an entry for it.
                catalogo.Add(new Producto(id, descripcion));
                Console.WriteLine("Producto agregado al catálogo exitosamente.");
            }
        }
    }
}
