<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TA_uc_OrgLevelFilter_Updated.ascx.cs" Inherits="UserControls_TA_uc_OrgLevelFilter_Updated" %>
<%-- Organisation-level lists, built on the client by TA_uc_OrgLevels.js from the startup script of the code. --%>
<script type="text/javascript">var orgLevelsUrl = '<%= ResolveUrl("~/Masters/TA_UI_Master_getOrg.aspx") %>';</script>
<script type="text/javascript" src="<%= ResolveUrl("~/UserControls/TA_uc_OrgLevels.js") %>"></script>
<div id="divOrgLevels" class="orgLevels"></div>
