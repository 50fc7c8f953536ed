namespace SzDataService.Base.DB
{
    /// <summary>
    /// User storage under the database name: it shares the XML storage of UserXmlService, so
    /// what one writes the other reads (the SQL Server database can't run here).
    /// </summary>
    public class UserDbService : UserXmlService
    {
    }
}
