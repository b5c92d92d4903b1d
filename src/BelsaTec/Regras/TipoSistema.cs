/*
 * Distinguishes two system kinds; Adm is 0 and PDV is 1.
 */
using System;

namespace BelsaTec.Regras
{
    public enum TipoSistema : Int32
    {
        Adm,
        PDV
    }
}
