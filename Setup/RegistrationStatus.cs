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
        // Error until the answer carries a status, so an answer without one registers nothing.
        public RegStatusEnum Status { get; set; } = RegStatusEnum.Error;
    }
}
