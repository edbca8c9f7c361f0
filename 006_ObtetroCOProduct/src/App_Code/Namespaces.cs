namespace Obtetro.COProduct.UserCode { }
