namespace SzDataService.Base.DB
{
    /// <summary>
    /// Config storage under the database name: it shares the XML storage of ConfigXmlService, so
    /// what one writes the other reads (the SQL Server database can't run here).
    /// </summary>
    public class ConfigDbService : ConfigXmlService
    {
    }
}
