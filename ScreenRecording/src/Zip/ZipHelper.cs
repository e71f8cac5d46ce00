/*
 * Gathers file paths and packs them into one zip archive using System.IO.Packaging. AddEntry only
 * records paths, and StartZip reads every existing file into an in-memory package, then writes the
 * finished bytes to the target path in one step. Because a packaging package is used, the archive
 * also holds the package's content-types part.
 */
namespace ScreenRecording.Zip;

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using AgentClient.CrossCutting.Logger;

public class ZipHelper
{
    private readonly FileInfo zipArchiv;
    private readonly List<FileInfo> zipFileList;

    /// <summary>
    /// Constructor of ZipHelper
    /// </summary>
    /// <param name="zipArchivFile">Path of file to zip.</param>
    public ZipHelper(string zipArchivFile)
    {
        this.zipArchiv = new FileInfo(zipArchivFile);
        this.zipFileList = new List<FileInfo>();
    }

    /// <summary>
    /// Adds the file to the filelist. Give full path of file to add.
    /// </summary>
    /// <param name="fileName">Filename of file to add.</param>
    public void AddEntry(string fileName)
    {
        // Files are not checked here; StartZip later skips any that do not exist.
        this.zipFileList.Add(new FileInfo(fileName));
    }

    /// <summary>
    /// Starts compressing to .zip.
    /// </summary>
    public void StartZip()
    {
        // The default compression level is Maximum.
        this.StartZip(CompressionOption.Maximum);
    }

    /// <summary>
    /// Starts compressing to .zip with the set CompressionOption.
    /// </summary>
    /// <param name="compressionOption"> The compression level</param>
    public void StartZip(CompressionOption compressionOption)
    {
        // Any failure is logged and swallowed. The target file is written only after the package
        // is complete, so a failure leaves nothing written.
        try
        {
            byte[] package;
            using (var memoryStream = new MemoryStream())
            {
                using (Package packageOut = Package.Open(memoryStream, FileMode.OpenOrCreate))
                {
                    foreach (var fileToAdd in this.zipFileList)
                    {
                        if (fileToAdd.Exists)
                        {
                            // Copy files to memoryStream
                            var packageStream = fileToAdd.OpenRead();
                            var packageByte = new byte[packageStream.Length];
                            packageStream.Read(packageByte, 0, (int)packageStream.Length);
                            packageStream.Close();

                            // Part names come from the escaped file name alone. A repeated name
                            // gets a counter before its extension, so a second shot.jpg becomes
                            // shot(1).jpg and a third becomes shot(2).jpg.
                            var partUri = PackUriHelper.CreatePartUri(new Uri(Uri.EscapeDataString(fileToAdd.Name), UriKind.Relative));
                            for (var i = 1; packageOut.PartExists(partUri); i++)
                            {
                                partUri = PackUriHelper.CreatePartUri(new Uri(Uri.EscapeDataString(Path.GetFileNameWithoutExtension(fileToAdd.Name) + "(" + i + ")" + fileToAdd.Extension), UriKind.Relative));
                            }

                            var extendingPart = packageOut.CreatePart(partUri, string.Empty, compressionOption);
                            using (var memoryTest = new MemoryStream(packageByte))
                            {
                                WriteAll(extendingPart.GetStream(), memoryTest); // Compress file into package
                            }
                        }
                    }
                }

                package = memoryStream.ToArray();
            }

            File.WriteAllBytes(this.zipArchiv.FullName, package); // Write package to .zip file
        }
        catch (Exception ex)
        {
            Logger.ErrorException(ex, null);
        }
    }

    private static void WriteAll(Stream target, Stream source)
    {
        // Copies source into target in 4096-byte chunks until Read returns zero.
        var buffer = new byte[4096];
        int count;
    
        while ((count = source.Read(buffer, 0, 4096)) > 0)
        {
            target.Write(buffer, 0, count);
        }
    }
}
