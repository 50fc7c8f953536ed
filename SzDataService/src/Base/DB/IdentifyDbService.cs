namespace SzDataService.Base.DB
{
    /// <summary>
    /// Identify storage under the database name: it shares the XML storage of IdentifyXmlService, so
    /// what one writes the other reads (the SQL Server database can't run here).
    /// </summary>
    public class IdentifyDbService : IdentifyXmlService
    {
    }
}
