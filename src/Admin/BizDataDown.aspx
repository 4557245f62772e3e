<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BizDataDown.aspx.cs" Inherits="BraviRa.Admin.BizDataDown" %>
