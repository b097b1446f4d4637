/// <summary>
/// Mail triggering (the owner's file folds this in). The landmark page only holds an instance of it.
/// </summary>
public partial class Email_Triggering
{
}
