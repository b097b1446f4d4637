using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The list of users signed in.
/// </summary>
public partial class LoginListEventData
{
    DataAccess objDataAccess = new DataAccess();
}
