// Stand-in for Android's app launcher: it loads the app (the Android head's assembly named on the
// command line), starts its [Activity(MainLauncher = true)] through AndroidHost (OnCreate, OnStart,
// OnResume), and prints the texts of each page shown; AndroidHost prints each alert. Each line of
// standard input is a barcode scanned with the barcode scanner device. At the end of the input the
// activity finishes (OnPause, OnStop, OnDestroy).
//
//   mono AndroidLauncher.exe path/to/Obmeno.DeliveryOrder.Droid.dll < barcodes.txt
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace AndroidLauncher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: AndroidLauncher <app assembly>");
                return 2;
            }
            Assembly app = Assembly.LoadFrom(Path.GetFullPath(args[0]));
            var printer = new PagePrinter();
            AndroidHost host = null;
            try
            {
                host = AndroidHost.Start(AndroidHost.FindMainLauncher(app));
                printer.Print(host);
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    Console.WriteLine($"SCAN: {line}");
                    if (BarcodeScannerDevice.BarcodeScanner.Current?.Scan(line) != true)
                        Console.WriteLine("(the barcode reader is not open: nothing read)");
                    RunUntilIdle(host);
                    printer.Print(host);
                }
                host.Stop();
                return 0;
            }
            catch (Exception ex)
            {
                // An unhandled exception ends an Android app.
                Console.Error.WriteLine($"The app crashed: {ex}");
                return 1;
            }
        }

        static void RunUntilIdle(AndroidHost host)
        {
            try
            {
                host.RunUntilIdle();
            }
            catch (TimeoutException ex)
            {
                Console.WriteLine($"({ex.Message})");
            }
        }

        // Prints each page shown since the last call, and the page on screen again when its texts changed.
        sealed class PagePrinter
        {
            int _shown;
            string _last;

            public void Print(AndroidHost host)
            {
                for (; _shown < host.ShownPages.Count; _shown++)
                    Write(Describe(host.ShownPages[_shown]));
                if (host.CurrentPage != null)
                {
                    string current = Describe(host.CurrentPage);
                    if (current != _last)
                        Write(current);
                }
            }

            void Write(string text)
            {
                Console.Write(text);
                _last = text;
            }

            static string Describe(Page page)
            {
                var text = new StringBuilder();
                text.AppendLine($"PAGE: {page.Title} ({page.GetType().Name})");
                foreach (ToolbarItem item in page.ToolbarItems)
                    text.AppendLine($"  [{item.Text}]");
                foreach (Element child in ((IElementController)page).LogicalChildren)
                    DescribeElement(child, text, "  ");
                return text.ToString();
            }

            static void DescribeElement(Element element, StringBuilder text, string indent)
            {
                if (element is VisualElement visual && !visual.IsVisible)
                    return;
                string value = element.GetType().GetProperty("Text", typeof(string))?.GetValue(element) as string;
                if (!string.IsNullOrEmpty(value))
                    text.AppendLine($"{indent}{element.GetType().Name}: {value}");
                IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
                // A list shows a cell for each item.
                if (element is ListView list)
                    children = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                foreach (Element child in children)
                    DescribeElement(child, text, indent + "  ");
            }
        }
    }
}
