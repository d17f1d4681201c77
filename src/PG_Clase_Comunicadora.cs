/*
 * A base class that gives subclasses lazy access to four scene objects. Each property looks its
 * component up with FindObjectOfType on first use and caches it. A cached object that is later
 * destroyed compares equal to null under Unity's overloaded ==, so the next access searches again.
 * If no such object exists, the property returns null.
 */
using UnityEngine;

public class PG_Clase_Comunicadora : MonoBehaviour {

    private PG_Control_Audio_Efectos _PG_Control_Audio_Efectos;
    public PG_Control_Audio_Efectos pg_Control_Audio_Efectos {
        get {
            // The cache is per instance, so every subclass object performs its own first search.
            if (_PG_Control_Audio_Efectos == null) {
                _PG_Control_Audio_Efectos = FindObjectOfType<PG_Control_Audio_Efectos>();
            }
            return _PG_Control_Audio_Efectos;
        }
    }

    private PG_Manager_Mensajes _PG_Manager_Mensajes;
    public PG_Manager_Mensajes pg_Manager_Mensajes {
        get {
            if (_PG_Manager_Mensajes == null) {
                _PG_Manager_Mensajes = FindObjectOfType<PG_Manager_Mensajes>();
            }
            return _PG_Manager_Mensajes;
        }
    }

    private PG_ContadorDeMonedas _PG_ContadorDeMonedas;
    public PG_ContadorDeMonedas pg_ContadorDeMonedas {
        get {
            if (_PG_ContadorDeMonedas == null) {
                _PG_ContadorDeMonedas = FindObjectOfType<PG_ContadorDeMonedas>();
            }
            return _PG_ContadorDeMonedas;
        }
    }

    private PG_Reskinator_General _PG_Reskinator_General;
    public PG_Reskinator_General pg_Reskinator_General {
        get {
            if (_PG_Reskinator_General == null) {
                _PG_Reskinator_General = FindObjectOfType<PG_Reskinator_General>();
            }
            return _PG_Reskinator_General;
        }
    }

}
