/*
 * Each tap calls darMonedas with the cantidadMonedasRegaloDiario key, granting those coins.
 */
using UnityEngine;

public class borrarEsteScript : PG_Clase_Comunicadora {

    void OnMouseDown() {
        pg_ContadorDeMonedas.darMonedas("cantidadMonedasRegaloDiario", true,1);
    }
}
