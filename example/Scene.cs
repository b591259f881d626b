/*
 * Wires a bus, an arrows object and seven bays into ParkController and anima_flecha, then plays a
 * fixed script of engine messages and clock jumps, printing a status line after each. Each bay
 * gets a trigger two levels below it carrying a Collider and a ZonaAparc. Scripts see events only
 * through SendMessage and Time.Advance, in the order juega sends them.
 */
using System;
using UnityEngine;

// The start: plays the engine's part for one level and prints the level after each step.
public class Scene {
	public GameObject bus = new GameObject(), flechas = new GameObject();
	public ParkController park;
	public anima_flecha anima;
	public GameObject[] bahias = new GameObject[7], triggers = new GameObject[7];

	public Scene()
	{
		park = bus.AddComponent<ParkController>();
		park.nani = bus.AddComponent<AudioSource>();
		park.uiController = bus.AddComponent<UIController>();
		park.flechas_salida = flechas;
		park.aparcamientos = bahias;
		anima = flechas.AddComponent<anima_flecha>();
		anima.f1 = new GameObject();
		anima.f2 = new GameObject();
		anima.f3 = new GameObject();
		anima.f4 = new GameObject();
		for (int i = 0; i < 7; i++)
		{
			bahias[i] = new GameObject();
			triggers[i] = hija(hija(bahias[i]));
			triggers[i].tag = "RespawnPoint";
			// trigger looks this Collider up and passes it as the message argument.
			triggers[i].AddComponent<Collider>();
			ZonaAparc zona = triggers[i].AddComponent<ZonaAparc>();
			zona.marca_normal = new GameObject();
			zona.marca_dentro = new GameObject();
			zona.setNormal();
		}
	}

	static GameObject hija(GameObject padre)
	{
		GameObject hija = new GameObject();
		hija.transform.parent = padre.transform;
		return hija;
	}

	// Sends the bus a trigger message about bay i, once a step.
	public void trigger(string mensaje, int i, int pasos = 1)
	{
		for (int paso = 0; paso < pasos; paso++)
			bus.SendMessage(mensaje, triggers[i].GetComponent<Collider>());
	}

	public void aparca(int i)
	{
		trigger("OnTriggerEnter", i);
		// One Enter then 101 Stays: the Parking test expects 100 stays not to park and the 101st
		// to.
		trigger("OnTriggerStay", i, 101);
	}

	public void muestra(string paso)
	{
		string bays = "", zonas = "", flecha = "";
		for (int i = 0; i < 7; i++)
		{
			// Hidden bays print as a dash, so with bay 2 hidden the line reads 1-34567.
			bays += bahias[i].activeSelf ? i + 1 : "-";
			zonas += triggers[i].GetComponent<ZonaAparc>().marca_dentro.activeSelf ? 'i' : 'n';
		}
		GameObject[] fs = { anima.f1, anima.f2, anima.f3, anima.f4 };
		for (int i = 0; i < 4; i++)
			flecha += flechas.activeSelf && fs[i].activeSelf ? " f" + (i + 1) : "";
		Console.WriteLine($"{Time.time,6}s {paso,-17} time {GlobalVars.tiempoPartida} | bays {bays} | zones {zonas} | clip {park.nani.isPlaying} | puede_abrir {GlobalVars.puede_abrir} | pause {AudioListener.pause} | arrow{flecha}");
	}

	public static void Main(string[] args)
	{
		if (args.Length > 0)
			GlobalVars.nivel = int.Parse(args[0]);
		new Scene().juega();
	}

	void juega()
	{
		bus.SendMessage("Start");
		muestra("level " + GlobalVars.nivel);
		trigger("OnTriggerEnter", 0);
		trigger("OnTriggerStay", 0, 50);
		muestra("50 steps in bay 1");
		trigger("OnTriggerExit", 0);
		muestra("left bay 1");
		aparca(0);
		muestra("parked in bay 1");
		aparca(3);
		muestra("parked in bay 4");
		Time.Advance(180f);
		muestra("180 s later");
		GlobalVars.sound = false;
		bus.SendMessage("Update");
		muestra("sound off");
		flechas.SetActive(true);
		flechas.SendMessage("Start");
		// The clock advances after each print, so the five lines fall 0.25 s apart, the last one 1
		// s after the first.
		for (int i = 0; i < 5; i++, Time.Advance(0.25f))
			muestra("exit arrows");
	}
}
