/*
 * An empty class; its instances carry no data.
 */
namespace QuickGolf
{
    public class InitData
    {
    }
}
