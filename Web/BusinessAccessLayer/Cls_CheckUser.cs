using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The user-group rights of a page, and whether a group is one of individual (self-service) users.
/// </summary>
public partial class Cls_CheckUser
{
    DataAccess objDataAccess = new DataAccess();
}
