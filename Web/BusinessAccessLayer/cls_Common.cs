using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shared business functions of the pages: sign-in, menus, licensed pages, dates, mail.
/// </summary>
public partial class cls_Common
{
    DataAccess objDataAccess = new DataAccess();
}
