/*
 * Plays each feature end to end, the same way the console host does: scene loads, frames, clicks
 * through Program.click, and input axes and buttons. Results are checked in the text drawn last
 * frame and in static game fields. Each test starts from the base class's fresh intro scene and
 * empty prefs file, and the tests run one at a time because all of this state is static.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job the game offers.
public class JobTests : Game {
	[Fact]
	public void intro_tells_the_story_next_loads_main_and_exit_quits(){
		Assert.Contains("[Redacted] looked like a normal pepsi consultant",screen);
		// Next loads main at the end of the click's first frame, and its second frame draws the
		// menu.
		Assert.True(Program.click("Next"));
		Assert.Contains("Main Menu|Play|Reset Best Time(0S)|Exit",screen);
		Engine.load("intro");
		Engine.frame();
		Assert.True(Program.click("Exit"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void menu_resets_the_best_time_and_play_starts_a_new_game(){
		// These values are set before the menu opens so that Play has to reset them, and so the
		// reset button shows 70.
		PlayerPrefs.SetInt("best_time",70);
		GM.kills=3;
		GM.dna=5;
		menu();
		GM.player.speedLVL=3;
		Assert.True(Program.click("Reset Best Time(70S)"));
		Assert.Contains("Reset Best Time(0S)",screen);
		Assert.True(Program.click("Play"));
		Assert.Equal(0f,GM.kills);
		Assert.Equal(1,GM.player.speedLVL);
		// 3243 is 69 × 47, the cell grid checked below.
		Assert.Equal(3243,GM.cells);
		// Any infection count is allowed, because cells can already be infected when play begins.
		Assert.Matches(@"^Infection: \d+/3243\|Time: 0\|DNA: 0$",screen);
	}

	[Fact]
	public void hud_tells_when_evolution_is_available(){
		play();
		GM.dna=4;
		Engine.frame();
		Assert.EndsWith("|DNA: 4(Evolution Avalable)",screen);
	}

	[Fact]
	public void moving_goes_along_x_and_z_at_an_eighth_of_the_sensitivity_and_half_diagonally(){
		// 40/8 gives 5 units a second along x. With both axes held, each axis gets half that, so
		// after the next second x rises from 5 to 7.5 and z falls from 0 to −2.5.
		play();
		Input.axes["ud"]=1;
		Engine.run(1);
		Assert.Equal(5,player.x,1);
		Input.axes["lr"]=-1;
		Engine.run(1);
		Assert.Equal(7.5,player.x,1);
		Assert.Equal(-2.5,player.z,1);
	}

	[Fact]
	public void a_shot_toward_the_mouse_hits_an_enemy_for_five_per_damage_level(){
		play();
		GameObject target=enemy(3,0);
		GM.player.dmgLVL=3;
		// (700,300) is right of the 800×600 screen's centre and level with it. The test relies on
		// that point aiming the shot at the enemy at (3,0).
		Input.mousePosition=new Vector3(700,300,0);
		Input.axes["fire"]=1;
		Engine.frame();
		// Fire is held for only one frame, so exactly one bullet exists.
		Input.axes["fire"]=0;
		Assert.Single(with("Bullet"));
		// 0.5 s is 25 frames. Level 3 deals 15 damage, more than the 10 that RuleTests shows an
		// enemy just survives.
		Engine.run(0.5f);
		Assert.Empty(with("Bullet"));
		Assert.DoesNotContain(target,Engine.objects);
		Assert.Equal(1f,GM.kills);
	}

	[Fact]
	public void enemies_spawn_on_the_border_every_spawn_delay_and_evolve(){
		StringWriter output=new StringWriter();
		// Evolution shows only as printed text, so the console output is captured.
		System.Console.SetOut(output);
		play();
		Transform enemies=GM.enemyManager.transform;
		Assert.Equal(1,enemies.childCount);
		Vector3 p=enemies.GetChild(0).position;
		// Spawns sit on the border, where |x| is 38 or |z| is 23.
		Assert.True(System.Math.Abs(p.x)==38||System.Math.Abs(p.z)==23);
		Engine.run(3.1f);
		Assert.Equal(2,enemies.childCount);
		Engine.run(17);
		Assert.Contains("Evolved",output.ToString());
	}

	[Fact]
	public void an_enemy_infects_the_cell_it_touches(){
		play();
		GameObject cell=cellAt(10,10);
		RPBControl rpb=(RPBControl)cell.GetComponent("RPBControl");
		// The enemy is placed on the cell, so their boxes overlap in the next physics step and
		// trigger the infection.
		enemy(10,10);
		Assert.Same(rpb.infectedM,rpb.renderer.material);
		// A disabled collider takes no further part in trigger events.
		Assert.False(((BoxCollider)cell.GetComponent("BoxCollider")).enabled);
	}

	[Fact]
	public void cells_fill_a_69_by_47_grid_centred_on_the_origin_and_drift(){
		play();
		Vector3[] start=with("RPBControl").Select(c=>c.transform.position).ToArray();
		Assert.Equal(3243,start.Length);
		// 69 columns span −34 to 34 and 47 rows span −23 to 23, which puts the cells 1 apart.
		Assert.Equal(-34,start.Min(p=>p.x),1);
		Assert.Equal(34,start.Max(p=>p.x),1);
		Assert.Equal(-23,start.Min(p=>p.z),1);
		Assert.Equal(23,start.Max(p=>p.z),1);
		Engine.run(1);
		Assert.NotEqual(start,with("RPBControl").Select(c=>c.transform.position));
	}

	[Fact]
	public void a_killed_enemy_leaves_dna_under_the_manager_that_the_player_picks_up(){
		play();
		Engine.run(0.2f);
		// 11 damage is more than the 10 that an enemy survives.
		enemy(5,5).SendMessage("damage",11);
		Assert.Equal(1f,GM.kills);
		GameObject dna=Engine.objects.Single(o=>o.tag=="dna");
		Assert.Same(GM.enemyManager.transform,dna.transform.parent);
		GM.player.transform.position=dna.transform.position;
		Engine.frame();
		Assert.DoesNotContain(dna,Engine.objects);
		Assert.Equal(1f,GM.dna);
	}

	[Fact]
	public void evolving_spends_four_dna_on_a_level_and_closes_below_four(){
		play();
		GM.dna=5;
		press("evolve");
		Assert.Equal(0f,Time.timeScale);
		Assert.EndsWith("Evolve|Speed Level 2|Damage Level 2|Fire Rate Level 2|Close",screen);
		Assert.True(Program.click("Damage Level 2"));
		Assert.Equal(2,GM.player.dmgLVL);
		Assert.Equal(1f,GM.dna);
		Assert.Equal(1f,Time.timeScale);
		Assert.DoesNotContain("Evolve",screen);
	}

	[Fact]
	public void pause_stops_time_and_its_screen_resumes_restarts_or_leaves(){
		play();
		press("pause");
		Assert.EndsWith("Paused|Resume|Restart|Main Menu",screen);
		float time=GM.time;
		Engine.run(1);
		Assert.Equal(time,GM.time);
		Assert.True(Program.click("Resume"));
		Assert.True(GM.time>time);
		press("pause");
		// A second press turns the pause off again.
		press("pause");
		Assert.DoesNotContain("Paused",screen);
		Engine.run(1);
		press("pause");
		Assert.True(Program.click("Restart"));
		Assert.True(GM.time<0.1f);
		Assert.Equal(1f,Time.timeScale);
		press("pause");
		Assert.True(Program.click("Main Menu"));
		Assert.Contains("Main Menu|Play",screen);
		Assert.False(GM.playerEnabled);
	}

	[Fact]
	public void when_every_cell_is_infected_death_shows_the_old_best_and_keeps_the_new(){
		play();
		GM.longestTime=5;
		// The death screen shows the old best of 5, while the stored best becomes 10.
		die(10);
		Assert.EndsWith("[Redacted] Died|Kills:0|Time:10|Best Time:5|Retry|Main Menu",screen);
		Assert.Equal(10,GM.longestTime);
		Assert.True(Program.click("Retry"));
		Assert.True(GM.playerEnabled);
		Assert.StartsWith("Infection: ",screen);
	}

	[Fact]
	public void the_best_time_survives_exit_and_a_new_start(){
		play();
		die(12);
		Assert.True(Program.click("Main Menu"));
		Assert.True(Program.click("Exit"));
		Assert.True(Engine.quit);
		// Setting the same path drops the cached values, so the best time is read back from the
		// saved file.
		PlayerPrefs.file=prefs;
		menu();
		Assert.Contains("Reset Best Time(12S)",screen);
	}
}
