/// <summary>
/// User service: the user-side singleton that AndroidStart releases with the other services when the
/// game goes back to the phone app. The user itself is kept by Membership, the login calls are in
/// UserDal.
/// </summary>
public class UserService
{
    private static UserService instance;

    public static UserService getInstance()
    {
        if (instance == null)
        {
            instance = new UserService();
        }
        return instance;
    }

    public static void DestoryInstance()
    {
        instance = null;
    }
}
