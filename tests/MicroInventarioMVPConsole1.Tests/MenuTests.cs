/*
 * Runs the built console program once per test inside a pseudo-terminal, types a scripted sequence
 * of menu choices, answers and keys into it, and captures everything it prints. Run builds that
 * keystroke stream and waits for the program to end, while LastListing and Rows take the latest
 * catalogue or inventory listing from the output and count its rows. Because each Run starts a new
 * process, every test begins from the seeded products and inventory, and the asserted stock values
 * are traced from them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace MicroInventarioMVPConsole1.Tests
{
    /// <summary>
    /// Runs the built program in a pseudo-terminal through script(1), since Console.ReadKey
    /// refuses redirected input, and answers its prompts as a user would.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// Each step is one menu action with its answers, one line each; a key follows every step
        /// for "Presione una tecla", and option 7 ends the run. Returns all that was printed.
        /// </summary>
        static string Run(params string[] steps)
        {
            // The program's DLL is looked up in the test's own output folder, so the test run
            // needs it there.
            string dll = Path.Combine(AppContext.BaseDirectory, "MicroInventarioMVPConsole1.dll");
            var info = new ProcessStartInfo("script")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            // The -q flag silences script's banners, -e returns the child's exit code, and -c
            // gives the command to run; /dev/null as the typescript file means no log is kept.
            info.ArgumentList.Add("-qec");
            info.ArgumentList.Add($"dotnet \"{dll}\"");
            info.ArgumentList.Add("/dev/null");

            using var process = Process.Start(info);
            // Reading starts before any input is written, so a full output pipe cannot stall the
            // child while the test is still writing.
            var output = process.StandardOutput.ReadToEndAsync();
            foreach (string step in steps)
            {
                // The newline ends the step's last answer, and "x" is the key for the prompt;
                // "2\n5" is sent as "2\n5\nx".
                process.StandardInput.Write(step + "\nx");
            }
            process.StandardInput.Write("7\nx");
            process.StandardInput.Flush();

            // After 30 seconds the whole process tree, script and dotnet, is killed before the
            // assertion fails.
            bool ended = process.WaitForExit(30000);
            if (!ended)
            {
                process.Kill(true);
            }
            Assert.True(ended, "The program did not end after option 7.");
            return output.Result;
        }

        /// <summary>
        /// The last listing under the given header, up to the key prompt that follows it.
        /// </summary>
        static string LastListing(string output, string header)
        {
            // LastIndexOf picks the latest listing, which reflects every earlier step; a missing
            // header gives -1 and Substring throws.
            string rest = output.Substring(output.LastIndexOf(header));
            return rest.Substring(0, rest.IndexOf("Presione una tecla"));
        }

        static int Rows(string listing)
        {
            // Multiline lets ^ match at each line start, so each line opening with "[digits] "
            // counts as one row.
            return Regex.Matches(listing, @"^\[\d+\] ", RegexOptions.Multiline).Count;
        }

        [Fact]
        public void VerCatalogo_ListsTheSeededProducts()
        {
            string listing = LastListing(Run("1"), "=== CATÁLOGO ===");

            Assert.Equal(23, Rows(listing));
            Assert.Contains("[1] Producto A", listing);
            Assert.Contains("[13] Producto LL", listing);
            Assert.Contains("[23] Producto W", listing);
        }

        [Fact]
        public void AgregarCatalogo_AddsANewIdAndRefusesOneInUse()
        {
            // Steps: a non-numeric ID, an ID already seeded, a new ID 30 with its name, then the
            // catalogue view.
            string output = Run("2\nabc", "2\n5", "2\n30\nProducto Z", "1");
            string listing = LastListing(output, "=== CATÁLOGO ===");

            Assert.Contains("ID inválido.", output);
            Assert.Contains("Ya existe un producto con ese ID.", output);
            Assert.Contains("Producto agregado al catálogo exitosamente.", output);
            Assert.Equal(24, Rows(listing));
            Assert.Contains("[30] Producto Z", listing);
        }

        [Fact]
        public void VerInventario_ListsTheSeededEntries()
        {
            string listing = LastListing(Run("3"), "=== INVENTARIO ===");

            Assert.Equal(23, Rows(listing));
            Assert.Contains("[1] Cod:(1) Producto A - Stock: 10", listing);
            Assert.Contains("[23] Cod:(23) Producto W - Stock: 25", listing);
        }

        [Fact]
        public void AgregarInventario_AddsAnEntryForACatalogueProductOnly()
        {
            // Product 99 is not in the catalogue and "abc" is not a number; -3 is refused before 7
            // is accepted, so the new entry becomes row 24 for product 3.
            string output = Run("4\n99", "4\nabc", "4\n3\n-3", "4\n3\n7", "3");
            string listing = LastListing(output, "=== INVENTARIO ===");

            Assert.Contains("Producto de catálogo no encontrado.", output);
            Assert.Contains("Cantidad inválida.", output);
            Assert.Contains("Producto agregado al inventario exitosamente.", output);
            Assert.Equal(24, Rows(listing));
            Assert.Contains("[24] Cod:(3) Producto C - Stock: 7", listing);
        }

        [Fact]
        public void IngresarStock_AddsToTheEntryAndRefusesAnUnknownId()
        {
            // The empty line makes the quantity invalid; entry 2 starts at 25, so adding 5 gives
            // 30.
            string output = Run("5\n99", "5\nabc", "5\n2\n", "5\n2\n5", "3");
            string listing = LastListing(output, "=== INVENTARIO ===");

            Assert.Contains("Item no encontrado.", output);
            Assert.Contains("Cantidad inválida.", output);
            Assert.Contains("Stock ingresado correctamente.", output);
            Assert.Contains("[2] Cod:(2) Producto B - Stock: 30", listing);
        }

        [Fact]
        public void RetirarStock_SubtractsDownToZeroAndRefusesMoreThanOnHand()
        {
            // Entry 3 goes from 15 to 10 and entry 1 from 10 to 0; removing 26 from entry 2's 25
            // and removing -5 from entry 4 are both refused.
            string output = Run("6\n3\n5", "6\n1\n10", "6\n2\n26", "6\n4\n-5", "3");
            string listing = LastListing(output, "=== INVENTARIO ===");

            Assert.Contains("Stock retirado correctamente.", output);
            Assert.Contains("No hay suficiente stock.", output);
            Assert.Contains("Cantidad inválida.", output);
            Assert.Contains("[4] Cod:(4) Producto D - Stock: 10", listing);
            Assert.Contains("[1] Cod:(1) Producto A - Stock: 0", listing);
            Assert.Contains("[3] Cod:(3) Producto C - Stock: 10", listing);
            Assert.Contains("[2] Cod:(2) Producto B - Stock: 25", listing);
        }

        [Fact]
        public void OptionOutsideTheMenu_IsRefused()
        {
            // Option 9 is outside the menu, and the trailing 7 still ends the run.
            Assert.Contains("Opción inválida.", Run("9"));
        }
    }
}
