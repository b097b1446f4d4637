<%@ Application Inherits="ASP.global_asax" ClassName="ASP.app_global" Language="C#" %>
<%-- Mono compiles this file into a class of its own; ClassName keeps its name apart from
     ASP.global_asax in Web.dll (Global.asax.cs), which it derives from. --%>
