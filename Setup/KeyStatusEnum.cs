namespace Setup
{
    // Ok must stay first: the default value means the key was accepted. 3 stands for a key that was
    // not checked.
    public enum KeyStatusEnum
    {
        Ok,
        Error,
        PartiallyCorrupted,
        None,
        NetworkError,
        EmptyError,
        ExpiredKey,
        ExpiringKey
    }
}
