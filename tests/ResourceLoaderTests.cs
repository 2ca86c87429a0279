/*
 * Checks ResourceLoader against an assembly built at run time, holding a .resources table with one
 * bitmap and one string plus a standalone PNG. This lets the image lookups, the case-insensitive
 * suffix search and Base64 decoding run without shipped resource files.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using C1.Framework;
using Xunit;

namespace IxriDor.Win.Tests
{
    public class ResourceLoaderTests
    {
        /// <summary>
        /// Built once for the whole class, as a static field.
        /// </summary>
        static readonly Assembly Images = BuildImagesAssembly();

        static byte[] Png(int size)
        {
            var stream = new MemoryStream();
            new Bitmap(size, size).Save(stream, ImageFormat.Png);
            return stream.ToArray();
        }

        // An assembly whose manifest holds a .resources table (a Bitmap and a string) and a
        // standalone "Logo.PNG".
        static Assembly BuildImagesAssembly()
        {
            // A fresh folder per run keeps Images.dll from clashing with one saved by an earlier
            // run.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            // A Save-only dynamic assembly can't be used at run time, so it is written to disk and
            // loaded back from there.
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Images"), AssemblyBuilderAccess.Save, folder);
            var module = builder.DefineDynamicModule("Images", "Images.dll");
            var table = new MemoryStream();
            var writer = new ResourceWriter(table);
            writer.AddResource("Icons.Open", new Bitmap(2, 2));
            writer.AddResource("Title", "not an image");
            writer.Generate();
            module.DefineManifestResource("Images.Table.resources", new MemoryStream(table.ToArray()), ResourceAttributes.Public);
            // The upper-case extension lets the tests look it up in other casing.
            module.DefineManifestResource("Images.Logo.PNG", new MemoryStream(Png(3)), ResourceAttributes.Public);
            builder.Save("Images.dll");
            return Assembly.LoadFile(Path.Combine(folder, "Images.dll"));
        }

        [Fact]
        public void GetImagesLoadsTableImagesAndImageFiles()
        {
            IDictionary images = ResourceLoader.GetImages(Images);

            // The string entry Title is expected to be left out, while the bitmap keeps its table
            // key and the standalone file its full manifest name.
            Assert.Equal(new[] { "Icons.Open", "Images.Logo.PNG" }, images.Keys.Cast<string>().OrderBy(k => k));
            Assert.Equal(2, ((Image)images["Icons.Open"]).Width);
            Assert.Equal(3, ResourceLoader.GetImage(Images, "Images.Logo.PNG").Width);
            // A lower-case suffix of the manifest name finds the same image.
            Assert.Equal(3, ResourceLoader.GetImage(Images, "logo.png").Width);
            Assert.Null(ResourceLoader.GetImage(Images, "Missing.png"));
        }

        [Fact]
        public void GetStreamFindsAResourceBySuffixIgnoringCase()
        {
            using (Stream stream = ResourceLoader.GetStream(Images, "LOGO.png"))
                Assert.Equal(3, Image.FromStream(stream).Width);
            Assert.Null(ResourceLoader.GetStream(Images, "Missing.png"));
        }

        [Fact]
        public void DecodeImageReadsBase64AndRejectsOtherText()
        {
            Assert.Equal(3, ResourceLoader.DecodeImage(Convert.ToBase64String(Png(3))).Width);
            Assert.Throws<FormatException>(() => ResourceLoader.DecodeImage("not base 64!"));
        }
    }
}
