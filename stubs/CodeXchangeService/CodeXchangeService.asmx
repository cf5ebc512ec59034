<%@ WebService Language="C#" Class="CodeXchangeService" %>
