/*
 * Declares an empty model class that holds no data and defines no behavior.
 */
namespace ZENRIREN.DoMain.Model.Manager
{
    public class UserGrade
    {
       
    }
}
