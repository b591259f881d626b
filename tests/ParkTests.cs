using UnityEngine;
using Xunit;

// GlobalVars and the clock are static: the tests stay in one class, which xunit runs in turn.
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
		float[] tiempos = { 160f, 155f, 155f, 150f, 150f, 145f, 145f, 140f, 140f, 130f };
		for (GlobalVars.nivel = 1; GlobalVars.nivel <= 10; GlobalVars.nivel++)
		{
			GlobalVars.peoplePicked = GlobalVars.coinsEarned = 3;
			Assert.False(empieza().flechas.activeSelf);
			Assert.Equal(tiempos[GlobalVars.nivel - 1], GlobalVars.tiempoPartida);
			Assert.Equal(0, GlobalVars.peoplePicked + GlobalVars.coinsEarned);
		}
		GlobalVars.tiempoPartida = 99f;
		empieza();
		Assert.Equal(99f, GlobalVars.tiempoPartida);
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
		escena.bus.SendMessage("OnTriggerStay", new GameObject().AddComponent<Collider>());
		Assert.True(escena.bahias[2].activeSelf && zona.marca_dentro.activeSelf);
		Assert.False(escena.park.nani.isPlaying || GlobalVars.puede_abrir);
		Assert.Equal(160f, GlobalVars.tiempoPartida);

		escena.trigger("OnTriggerStay", 2);
		Assert.False(escena.bahias[2].activeSelf || zona.marca_dentro.activeSelf);
		Assert.True(escena.park.nani.isPlaying && GlobalVars.puede_abrir);
		Assert.Equal(180f, GlobalVars.tiempoPartida);
	}

	[Fact]
	public void LeavingEarly()
	{
		Scene escena = empieza();
		escena.trigger("OnTriggerEnter", 0);
		escena.trigger("OnTriggerStay", 0, 50);
		escena.trigger("OnTriggerExit", 0);
		Assert.False(escena.triggers[0].GetComponent<ZonaAparc>().marca_dentro.activeSelf);
		escena.trigger("OnTriggerStay", 0, 100);
		Assert.True(escena.bahias[0].activeSelf);
	}
}
