/*
 * Plain data types for a department, a file attachment and an owner group, which the person
 * mapping builds from flat id and name fields on service results.
 */
namespace Jalbeno.WebCore.Api.Data
{
    public class Department
    {
        public string Name { get; set; }

        public int Id { get; set; }

        public string ShortName { get; set; }
    }

    public class FileAttachment
    {
        public int Id { get; set; }

        public string FileExtension { get; set; }

        public long FileLength { get; set; }
    }

    public class OwnerGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
