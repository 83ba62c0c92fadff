namespace FENLETEC.Classes.FluDB
{
    using NHibernate;
    using NHibernate.Cfg;
    using FENLETEC.Classes.FluNH.Entities;

 
}
