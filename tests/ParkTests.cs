/*
 * Xunit facts that build a fresh Scene, send Start to the bus, and check ParkController and
 * anima_flecha through GlobalVars, bay and marker visibility, the clip and the clock. Parking,
 * leaving early, bay return after 180 s, sound and level-start values are each driven by
 * SendMessage and Time.Advance.
 */
using UnityEngine;
using Xunit;

// GlobalVars and the clock are static: the tests stay in one class.
public class ParkTests {
	static Scene empieza()
	{
		Scene escena = new Scene();
		escena.bus.SendMessage("Start");
		return escena;
	}

	[Fact]
	public void LevelStart()
	{
		float[] tiempos = { 160, 155, 155, 150, 150, 145, 145, 140, 140, 130 };
		for (GlobalVars.nivel = 1; GlobalVars.nivel <= 10; GlobalVars.nivel++)
		{
			// Set to nonzero values so the sum check shows that Start clears both counters.
			GlobalVars.peoplePicked = GlobalVars.coinsEarned = 3;
			Assert.False(empieza().flechas.activeSelf);
			Assert.Equal(tiempos[GlobalVars.nivel - 1], GlobalVars.tiempoPartida);
			Assert.Equal(0, GlobalVars.peoplePicked + GlobalVars.coinsEarned);
		}
		// The loop leaves nivel at 11, where Start is expected to keep a preset time of 99.
		GlobalVars.tiempoPartida = 99f;
		empieza();
		Assert.Equal(99f, GlobalVars.tiempoPartida);
		// The value is static and shared, so it is reset here for later tests to start on level 1.
		GlobalVars.nivel = 1;
	}

	[Fact]
	public void SoundOnOff()
	{
		Scene escena = empieza();
		GlobalVars.sound = false;
		escena.bus.SendMessage("Update");
		Assert.True(AudioListener.pause);
		GlobalVars.sound = true;
		escena.bus.SendMessage("Update");
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void Parking()
	{
		Scene escena = empieza();
		GlobalVars.puede_abrir = false;
		ZonaAparc zona = escena.triggers[2].GetComponent<ZonaAparc>();
		escena.trigger("OnTriggerEnter", 2);
		escena.trigger("OnTriggerStay", 2, 100);
		// A stay from a collider outside any bay is expected not to count.
		escena.bus.SendMessage("OnTriggerStay", new GameObject().AddComponent<Collider>());
		Assert.True(escena.bahias[2].activeSelf && zona.marca_dentro.activeSelf && GlobalVars.tiempoPartida == 160f);
		Assert.False(escena.park.nani.isPlaying || GlobalVars.puede_abrir);

		// The 101st stay parks the bus, and the time goes from 160 to 180.
		escena.trigger("OnTriggerStay", 2);
		Assert.False(escena.bahias[2].activeSelf || zona.marca_dentro.activeSelf);
		Assert.True(escena.park.nani.isPlaying && GlobalVars.puede_abrir && GlobalVars.tiempoPartida == 180f);
	}

	[Fact]
	public void LeavingEarly()
	{
		Scene escena = empieza();
		escena.trigger("OnTriggerEnter", 0);
		escena.trigger("OnTriggerStay", 0, 50);
		escena.trigger("OnTriggerExit", 0);
		Assert.False(escena.triggers[0].GetComponent<ZonaAparc>().marca_dentro.activeSelf);
		// Without a new Enter, 100 more stays must not hide the bay.
		escena.trigger("OnTriggerStay", 0, 100);
		Assert.True(escena.bahias[0].activeSelf);
	}

	[Fact]
	public void HiddenBaysComeBackEvery180Seconds()
	{
		Scene escena = empieza();
		escena.aparca(1);
		escena.aparca(6);
		Time.Advance(179f);
		Assert.False(escena.bahias[1].activeSelf || escena.bahias[6].activeSelf);
		Time.Advance(1f);
		Assert.All(escena.bahias, b => Assert.True(b.activeSelf));
	}

	[Fact]
	public void ExitArrowsLightInTurn()
	{
		Scene escena = empieza();
		escena.flechas.SetActive(true);
		escena.flechas.SendMessage("Start");
		anima_flecha a = escena.anima;
		// f1 repeats at the end to check that the cycle wraps after f4.
		GameObject[] orden = { a.f1, a.f2, a.f3, a.f4, a.f1 };
		foreach (GameObject lit in orden)
		{
			Assert.All(orden, f => Assert.Equal(f == lit, f.activeSelf));
			Time.Advance(0.25f);
		}
	}
}
