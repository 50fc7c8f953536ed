namespace SzDataService.Base.DB
{
    /// <summary>
    /// Logger storage under the database name: it shares the XML storage of LoggerXmlService, so
    /// what one writes the other reads (the SQL Server database can't run here).
    /// </summary>
    public class LoggerDbService : LoggerXmlService
    {
    }
}
