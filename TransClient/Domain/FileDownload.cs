/*
 * Plain holder describing one downloadable file. Unlike the other entities, it has no data row
 * mapping.
 */
using System;

namespace TransClient.Domain
{
    public class FileDownload
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public DateTime LastWriteDate { get; set; }
        public string Group { get; set; }
        public System.Drawing.Image Icon { get; set; }
    }
}
