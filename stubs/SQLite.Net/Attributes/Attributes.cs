// Stand-in for SQLite.Net-PCL's SQLite.Net.Attributes, handed on to sqlite-net-pcl.
// sqlite-net-pcl honours a subclass of its IgnoreAttribute, but it matches PrimaryKey and AutoIncrement
// by their exact type: the projects that use those two name sqlite-net-pcl's own attributes with a
// global using alias (see 003_ZenleLinModels/ZenleLin.Models.csproj).
namespace SQLite.Net.Attributes
{
    public class IgnoreAttribute : SQLite.IgnoreAttribute
    {
    }
}
