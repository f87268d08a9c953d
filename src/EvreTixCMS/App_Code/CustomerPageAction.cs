using System;

//后台管理页面的基类
public class CustomerPageAction : System.Web.UI.Page
{
}
