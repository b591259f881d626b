/*
 * Runs a parking level: Start resets the pickup and coin counters, sets the round time from the
 * level number, hides the exit arrows and starts a loop that re-enables switched-off parking
 * objects every 180 seconds. While this object stays in a trigger tagged "RespawnPoint",
 * OnTriggerStay counts calls. At 100 it switches off that spot's grandparent, adds round time and
 * plays a sound. Update mirrors GlobalVars.sound onto the global audio pause each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkController : MonoBehaviour {
    /// <summary>
    /// OnTriggerStay calls counted inside the current "RespawnPoint" trigger; set to zero on
    /// entering or leaving one.
    /// </summary>
    int contadorTrigger;
    public GameObject[] aparcamientos = new GameObject[7];
    public UIController uiController;
    public AudioSource nani;
    ZonaAparc zonaAparc;
    Image PuertasComponent;
    public Sprite puertas_cerradas,puertas_abiertas;
    public AudioSource doors;
    public GameObject flechas_salida;

    void Start()
    {
        GlobalVars.peoplePicked = 0;
        GlobalVars.coinsEarned = 0;

        establece_tiempopartida_nivel();
        flechas_salida.SetActive(false);
        StartCoroutine(tiempo_reactivacion());
    }

    void establece_tiempopartida_nivel()
    {
        // Levels 1 to 10 map to times from 160 down to 130 seconds; any other level leaves
        // tiempoPartida unchanged.
        switch (GlobalVars.nivel)
        {
            case 1:
                GlobalVars.tiempoPartida = 160f;
                break;
            case 2:
                GlobalVars.tiempoPartida = 155f;
                break;
            case 3:
                GlobalVars.tiempoPartida = 155f;
                break;
            case 4:
                GlobalVars.tiempoPartida = 150f;
                break;
            case 5:
                GlobalVars.tiempoPartida = 150f;
                break;
            case 6:
                GlobalVars.tiempoPartida = 145f;
                break;
            case 7:
                GlobalVars.tiempoPartida = 145f;
                break;
            case 8:
                GlobalVars.tiempoPartida = 140f;
                break;
            case 9:
                GlobalVars.tiempoPartida = 140f;
                break;
            case 10:
                GlobalVars.tiempoPartida = 130f;
                break;
        }
    }


    IEnumerator tiempo_reactivacion(){

        // After the wait it reactivates spots and launches a fresh copy of itself, so this repeats
        // every 180 seconds while the component runs.
        yield return new WaitForSeconds(180f);

        reactiva_aparcamientos();
        StartCoroutine(tiempo_reactivacion());

    }

    IEnumerator tiempo_cierrapuertas(){

        yield return new WaitForSeconds(5f);

    }

    IEnumerator espera2seg() {

        yield return new WaitForSeconds(2f);
    }

    void Update () {

        if (GlobalVars.sound)
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "RespawnPoint")
        {
            contadorTrigger = 0;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "RespawnPoint")
        {
            contadorTrigger = 0;
            other.gameObject.GetComponent<ZonaAparc>().setExit();

        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "RespawnPoint")
        {
            // The check comes before the increment, so a spot completes on the 101st consecutive
            // stay call; leaving the trigger earlier sets the count back to 0.
            if (contadorTrigger >= 100)
            {
                other.gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(false); //quitamos el parking (parejo al spot)
                other.gameObject.GetComponent<ZonaAparc>().setNormal();

                // Each completed spot grants 20 extra seconds.
                GlobalVars.tiempoPartida += 20f;

                StartCoroutine(tiempo_cierrapuertas());

                // Stopping first makes the sound restart from its beginning when spots complete
                // close together.
                if (nani.isPlaying)
                {
                    nani.Stop();
                }
                nani.Play();

                GlobalVars.puede_abrir = true;

            }
            else
            {
                contadorTrigger++;
                other.gameObject.GetComponent<ZonaAparc>().setEnter();
            }

        }
    }


    void reactiva_aparcamientos()
    {

        foreach (GameObject item in aparcamientos)
        {
            // Only inactive objects are switched on; active ones are left alone.
            if (!item.activeSelf)
                item.SetActive(true);
        }


    }
}
