namespace SzDataService.Base.DB
{
    /// <summary>
    /// Project storage under the database name: it shares the XML storage of ProjectXmlService, so
    /// what one writes the other reads (the SQL Server database can't run here).
    /// </summary>
    public class ProjectDbService : ProjectXmlService
    {
    }
}
