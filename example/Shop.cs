// The shops ("shop1": special moves, "shop2": hired balls) and the ending ("ending", "end_full").
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The buy button is made under window, with oya set to that window; callers may reset oya
	/// afterwards. Its effect and four sounds are placeholders.
	/// </summary>
	static kounyu Buy(string name, GameObject window, slot_all all, GameObject tarinai)
	{
		kounyu k = Add<kounyu>(Obj(name, window));
		k.oya = window;
		k.slot_all = all;
		k.tarinai = tarinai;
		k.eff = Blank("kou_eff");
		k.no_se = Blank("no_se");
		k.yes_se = Blank("yes_se");
		k.wi_se = Blank("wi_se");
		k.kou_se = Blank("kou_se");
		return k;
	}

	/// <summary>
	/// The special-move shop: the three equipment slots, the entries s_take1..s_take11 with their
	/// prices, and for each entry its window kounyu_pN with the buy/equip button kyN.
	/// </summary>
	static void Shop1()
	{
		Placement();
		Button("retun");
		Add<label_m>(Label("score_gt").gameObject);
		slot_all all = Add<slot_all>(Obj("slot_all"));
		all.sentaku1 = Obj("sentaku1", all.gameObject);
		all.sentaku2 = Obj("sentaku2", all.gameObject);
		all.sentaku3 = Obj("sentaku3", all.gameObject);
		all.sentaku_m1 = Obj("sentaku_m1", all.gameObject);
		all.sentaku_m2 = Obj("sentaku_m2", all.gameObject);
		all.sentaku_m3 = Obj("sentaku_m3", all.gameObject);
		all.no_sentaku2 = Obj("no_sentaku2", all.gameObject);
		all.no_sentaku3 = Obj("no_sentaku3", all.gameObject);
		// There are three equipment slots, each with ten model children sp1..sp10 and a no_sentaku
		// mark.
		slot_s[] slots = new slot_s[3];
		for (int i = 0; i < 3; i++)
		{
			slots[i] = Add<slot_s>(Obj("slot" + (i + 1)));
			GameObject[] models = new GameObject[10];
			for (int n = 0; n < 10; n++) models[n] = Obj("sp" + (n + 1), slots[i].gameObject);
			slots[i].sp1 = models[0];
			slots[i].sp2 = models[1];
			slots[i].sp3 = models[2];
			slots[i].sp4 = models[3];
			slots[i].sp5 = models[4];
			slots[i].sp6 = models[5];
			slots[i].sp7 = models[6];
			slots[i].sp8 = models[7];
			slots[i].sp9 = models[8];
			slots[i].sp10 = models[9];
			slots[i].no_sentaku = Obj("no_sentaku", slots[i].gameObject);
			slots[i].slot_all = all;
			slots[i].se = Blank("se");
		}
		// The shortage window holds its own kounyu named tarinai, whose window and tarinai are
		// both that same window.
		GameObject tarinai = Window("tarinai_w");
		Buy("tarinai", tarinai, all, tarinai);
		// The arrays have 12 entries and are used at indexes 1..11, so index 0 stays null.
		kakaku_l[] windows = new kakaku_l[12];
		slot_s[] entries = new slot_s[12];
		kakaku_l[] prices = new kakaku_l[12];
		for (int n = 1; n <= 11; n++)
		{
			GameObject w = Window("kounyu_p" + n);
			windows[n] = Add<kakaku_l>(w);
			windows[n].kounyu_label = Obj("kounyu_label", w);
			// Windows 1..10 get the equip labels, while window 11 only has kounyu_label. Window 1
			// gets no kakaku_o or kounyu_o, because both are gated on n > 1.
			if (n < 11)
			{
				windows[n].soubi_label = Obj("soubi_label", w);
				windows[n].kounyu_label_n = Obj("kounyu_label_n", w);
				windows[n].soubi_label_n = Obj("soubi_label_n", w);
			}
			if (n > 1)
			{
				windows[n].kakaku_o = Label("kakaku_o", w).gameObject;
				windows[n].kounyu_o = Obj("kounyu_o", w);
			}
			entries[n] = Add<slot_s>(Obj("s_take" + n));
			entries[n].soubi_t = Obj("soubi_t", entries[n].gameObject);
			entries[n].slot_no = Label("slot_no", entries[n].gameObject);
			entries[n].slot_all = all;
			entries[n].se = Blank("se");
			entries[n].window = Blank("window");
			entries[n].soubi_w = w;
			if (n > 1)
			{
				// prices[1] is never made, so ky1's kakaku_l2 below ends up null.
				prices[n] = Add<kakaku_l>(entries[n].gameObject);
				prices[n].kakaku_o = Label("price", entries[n].gameObject).gameObject;
				prices[n].kounyu_o = Obj("bought", entries[n].gameObject);
			}
			// Each window also gets a generic buy button named kn.
			Buy("kn", w, all, tarinai);
		}
		// The last window also gets cl_key and the prize_had and books labels. Entry 11's price
		// component gets its own copies of those two labels.
		kakaku_l last = windows[11];
		last.cl_key = Obj("cl_key", last.gameObject);
		last.kakaku_label2 = Label("prize_had", last.gameObject);
		last.kakaku_label3 = Label("books", last.gameObject);
		prices[11].kakaku_label2 = Label("prize_had", prices[11].gameObject);
		prices[11].kakaku_label3 = Label("books", prices[11].gameObject);
		// The ending button goes under window 11's kounyu_o, which exists because 11 > 1.
		Buy("ending", last.kounyu_o, all, tarinai);
		for (int n = 1; n <= 11; n++)
		{
			// ky11 is made under window 11's price label, and ky1..ky10 under their windows. The
			// next line sets oya back to the window in every case.
			kounyu k = Buy("ky" + n, n == 11 ? last.kakaku_o : windows[n].gameObject, all, tarinai);
			k.oya = windows[n].gameObject;
			k.slot_s = entries[n];
			k.slot_1 = slots[0];
			k.slot_2 = slots[1];
			k.slot_3 = slots[2];
			k.kakaku_l = windows[n];
			k.kakaku_l2 = prices[n];
			k.kakaku_l3 = last;
		}
		// slot_all receives entries 1..10; entry 11 is not set on it here.
		all.s_take1 = entries[1];
		all.s_take2 = entries[2];
		all.s_take3 = entries[3];
		all.s_take4 = entries[4];
		all.s_take5 = entries[5];
		all.s_take6 = entries[6];
		all.s_take7 = entries[7];
		all.s_take8 = entries[8];
		all.s_take9 = entries[9];
		all.s_take10 = entries[10];
	}

	/// <summary>
	/// Hiring balls: the count, its price and the buttons; once hired, "yatoenai" says no more.
	/// </summary>
	static void Shop2()
	{
		Placement();
		Button("retun");
		youhei y = Add<youhei>(Obj("youhei"));
		y.ninzu_l = Label("ninzu_l");
		y.nedan_l = Label("nedan_l");
		y.score_l = Label("score_l");
		y.ninzu_n = Label("ninzu_n");
		y.batu = Obj("batu");
		// yatoenai starts inactive.
		y.yatoenai = Obj("yatoenai", null, false);
		y.tarinai = Window("tarinai_w");
		y.kou_eff = Blank("kou_eff");
		y.t_se = Blank("t_se");
		foreach (string name in new[] { "n_up", "n_down", "kounyu", "tarinai" })
		{
			// Only the tarinai button is made inside the shortage window; the other three are root
			// objects.
			youhei_b b = Add<youhei_b>(Obj(name, name == "tarinai" ? y.tarinai : null));
			b.youhei = y;
			b.k_se = Blank("k_se");
			b.s_se = Blank("s_se");
			b.t_se = Blank("t_se");
		}
		// These three are found by name, which works because they were just made as active root
		// objects.
		y.up = GameObject.Find("n_up");
		y.down = GameObject.Find("n_down");
		y.kounyu_b = GameObject.Find("kounyu");
	}

	/// <summary>
	/// The ending's clip: its events (se1_t..se5_t, ui1t..ui6t, uif, en, ani_s, ani_f, blk_t, sk_t,
	/// sk_f, end) come from the example's `event ending1 ...`.
	/// </summary>
	static void Ending()
	{
		// The six ui objects, blk, sk_eff and both enjin objects start inactive. The clip's
		// Animator sits on bg.
		ending1 e = Add<ending1>(Obj("ending1"));
		e.ui1 = Obj("ui1", null, false);
		e.ui2 = Obj("ui2", null, false);
		e.ui3 = Obj("ui3", null, false);
		e.ui4 = Obj("ui4", null, false);
		e.ui5 = Obj("ui5", null, false);
		e.ui6 = Obj("ui6", null, false);
		e.blk = Obj("blk", null, false);
		e.sk_eff = Obj("sk_eff", null, false);
		e.enjin1 = Obj("enjin1", null, false);
		e.enjin2 = Obj("enjin2", null, false);
		e.anim = Add<Animator>(Obj("bg"));
		e.se1 = Blank("se1");
		e.se2 = Blank("se2");
		e.se3 = Blank("se3");
		e.se4 = Blank("se4");
		e.se5 = Blank("se5");
	}

	/// <summary>
	/// The full ending picture; its clip reaches end_mot2 at once here.
	/// </summary>
	static void EndFull()
	{
		GameObject go = Obj("end_full");
		// end_mot2 is played as soon as the Animator is added, before ending is attached.
		Add<Animator>(go).Play("end_mot2");
		Add<ending>(go);
	}
}
