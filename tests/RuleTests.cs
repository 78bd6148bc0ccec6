/*
 * Checks edge cases behind the features: the arena bounds, fire timing, exactly zero health,
 * repeated infection, the DNA pickup cooldown, the evolve threshold and pause while a menu is
 * open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, where a fault would hide.
public class RuleTests : Game {
	[Fact]
	public void movement_stops_only_toward_the_bound_that_it_would_leave(){
		play();
		// The player starts at the corner and pushes outward on both axes, then inward, to show
		// each axis is stopped only toward its own bound.
		GM.player.transform.position=new Vector3(38.5f,0,-23.5f);
		Input.axes["ud"]=1;
		Input.axes["lr"]=-1;
		Engine.frame();
		Assert.Equal(38.5f,player.x);
		Assert.Equal(-23.5f,player.z);
		Input.axes["ud"]=-1;
		Input.axes["lr"]=1;
		Engine.frame();
		Assert.True(player.x<38.5f&&player.z>-23.5f);
	}

	[Fact]
	public void shots_come_every_one_over_fire_rate_and_go_when_they_leave_the_arena(){
		play();
		GM.player.frLVL=2;
		// Fire level 2 gives 2 shots in 1 s. Aiming at the left edge sends the bullets out of the
		// arena within the next 5 s.
		Input.mousePosition=new Vector3(0,300,0);
		Input.axes["fire"]=1;
		Engine.run(1);
		Assert.Equal(2,with("Bullet").Length);
		Input.axes["fire"]=0;
		Engine.run(5);
		Assert.Empty(with("Bullet"));
	}

	[Fact]
	public void an_enemy_survives_a_hit_that_leaves_exactly_zero_health(){
		play();
		GameObject target=enemy(5,5);
		// 10 damage leaves exactly zero health, and the enemy must survive it.
		target.SendMessage("damage",10);
		Engine.frame();
		Assert.Contains(target,Engine.objects);
		Assert.Equal(0f,GM.kills);
	}

	[Fact]
	public void a_cell_is_counted_once_however_often_it_is_infected(){
		play();
		GameObject cell=cellAt(-10,-10);
		int count=GM.infectedCells;
		cell.SendMessage("infect");
		// The second infect must not count the cell again.
		cell.SendMessage("infect");
		Assert.Equal(count+1,GM.infectedCells);
	}

	[Fact]
	public void a_second_dna_within_a_tenth_of_a_second_gives_none(){
		play();
		Engine.run(0.2f);
		enemy(5,5).SendMessage("damage",11);
		enemy(-5,-5).SendMessage("damage",11);
		// The second pickup comes one frame, 0.02 s, after the first. It adds no DNA, but the DNA
		// object is still removed.
		GM.player.transform.position=new Vector3(5,0,5);
		Engine.frame();
		GM.player.transform.position=new Vector3(-5,0,-5);
		Engine.frame();
		Assert.Equal(1f,GM.dna);
		Assert.DoesNotContain(Engine.objects,o=>o.tag=="dna");
	}

	[Fact]
	public void evolve_needs_four_dna_and_stays_open_while_four_remain(){
		play();
		// With 3 DNA the evolve press is ignored and time keeps running. With 8, spending 4 leaves
		// 4, so the window stays open until Close.
		GM.dna=3;
		press("evolve");
		Assert.Equal(1f,Time.timeScale);
		GM.dna=8;
		press("evolve");
		Assert.True(Program.click("Speed Level 2"));
		Assert.Equal(4f,GM.dna);
		Assert.Contains("Evolve",screen);
		Assert.True(Program.click("Close"));
		Assert.Equal(1f,Time.timeScale);
		Assert.Equal(4f,GM.dna);
	}

	[Fact]
	public void pause_is_ignored_while_a_screen_is_open(){
		menu();
		// On the menu, the pause press changes neither the time scale nor the screen.
		press("pause");
		Assert.Equal(1f,Time.timeScale);
		Assert.Contains("Main Menu|Play",screen);
	}
}
