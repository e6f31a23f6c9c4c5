namespace Setup
{
    // Ok must stay first: the default value means the registration was saved.
    public enum RegStatusEnum
    {
        Ok,
        Error
    }

    public class RegistrationStatus
    {
        public RegStatusEnum Status { get; set; }
    }
}
