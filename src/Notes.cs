/*
 * Drives a notes menu whose state lives in public fields. Each frame it takes the unlock flags
 * from SaveData, packs the indices of unlocked notes into NotesList, and shows up to eight titles
 * starting at offset MenuInt. ReadNote turns a menu position into a note id. LoadNote then
 * refreshes the list and writes that note's title and body into the two text meshes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Notes : MonoBehaviour {

	public GameObject NoteObject;
	public GameObject NoteBackground;

	public GameObject ArrowUp;
	public GameObject ArrowDown;

	public int HoverNote;
	public int NoteID;

	public bool MenuOpen;

	public TextMesh NoteText;
	public TextMesh TitleText;
	
	public List<string> Titles;
	/// <summary>
	/// One entry per note id, where 1 means unlocked; any other value counts as locked.
	/// </summary>
	public int[] NotesUnlocked;
	public int notesUnlocked;
	/// <summary>
	/// Packed note ids of unlocked notes, filled from index 0; it must be at least as long as the
	/// number of unlocked entries.
	/// </summary>
	public int[] NotesList;
	public GameObject[] NoteObjects;
	public int num;

	public GUIStyle ClaireStyle;
	int note;

	int listIndex;

	/// <summary>
	/// Scroll offset added to each of the eight display slots when looking up NotesList.
	/// </summary>
	public int MenuInt;
	
	public int ReadNumber;

	public Font noteFont1;
	public Font noteFont2;

	bool firstUnlock;
	
	/// <summary>
	/// Both texts are cleared so nothing shows until a note is loaded.
	/// </summary>
	void Awake (){
		TitleText.text = string.Empty;
		NoteText.text = string.Empty;
	}

	void CheckNotesUnlocked(){
		
		notesUnlocked = 0;
		note = -1;
		listIndex = 0;

		// note tracks the index of the current entry. For example, flags {1,0,1} give
		// NotesList[0]=0, NotesList[1]=2 and notesUnlocked=2.
		foreach(int i in NotesUnlocked){
		note++;
			if(i == 1){
				notesUnlocked++;
				NotesList[listIndex] = note;
				listIndex++;
			}
		}
		// Only eight title slots exist, so the scroll arrows appear only when more notes are
		// unlocked than fit.
		if(notesUnlocked > 8){
			// firstUnlock is never reset here, so the font assignment runs only the first time the
			// count exceeds eight.
			if(!firstUnlock){
			firstUnlock = true;
				ArrowUp.GetComponent<TextMesh>().font = noteFont1;
				ArrowUp.GetComponent<TextMesh>().font = noteFont2;
				ArrowDown.GetComponent<TextMesh>().font = noteFont1;
				ArrowDown.GetComponent<TextMesh>().font = noteFont2;
			}
			ArrowUp.SetActive(true);
			ArrowDown.SetActive(true);
		}
		if(notesUnlocked <= 8){
			ArrowUp.SetActive(false);
			ArrowDown.SetActive(false);
		}

		// With nothing unlocked, slot 0 shows a fixed message and its collider is turned off, so
		// it cannot be clicked.
		if(notesUnlocked <= 0){
			NoteObjects[0].GetComponent<BoxCollider>().enabled = false;
			NoteObjects[0].SetActive(true);
			NoteObjects[0].GetComponent<TextMesh>().text = "没有找到说明。";
		}
		if(notesUnlocked >= 1){
			NoteObjects[0].GetComponent<BoxCollider>().enabled = true;
			NoteObjects[0].SetActive(true);
			// Slot k shows Titles[NotesList[k + MenuInt]], so MenuInt plus the highest visible
			// slot must stay below notesUnlocked.
			NoteObjects[0].GetComponent<TextMesh>().text = string.Empty + Titles[NotesList[0 + MenuInt]];
		}
		if(notesUnlocked >= 2){
			NoteObjects[1].SetActive(true);
			NoteObjects[1].SetActive(true);
			NoteObjects[1].GetComponent<TextMesh>().text = string.Empty + Titles[NotesList[1 + MenuInt]];
		}
		if(notesUnlocked >= 3){
			NoteObjects[2].SetActive(true);
			NoteObjects[2].SetActive(true);
			NoteObjects[2].GetComponent<TextMesh>().text = string.Empty + Titles[NotesList[2 + MenuInt]];
		}
		if(notesUnlocked >= 4){
			NoteObjects[3].SetActive(true);
			NoteObjects[3].SetActive(true);
			NoteObjects[3].GetComponent<TextMesh>().text = string.Empty + Titles[NotesList[3 + MenuInt]];
		}
		if(notesUnlocked >= 5){
			NoteObjects[4].SetActive(true);
			NoteObjects[4].SetActive(true);
			NoteObjects[4].GetComponent<TextMesh>().text = string.Empty + Titles[NotesList[4 + MenuInt]];
		}
		if(notesUnlocked >= 6){
			NoteObjects[5].SetActive(true);
			NoteObjects[5].SetActive(true);
			NoteObjects[5].GetComponent<TextMesh>().text = string.Empty + Titles[NotesList[5 + MenuInt]];
		}
		if(notesUnlocked >= 7){
			NoteObjects[6].SetActive(true);
			NoteObjects[6].SetActive(true);
			NoteObjects[6].GetComponent<TextMesh>().text = string.Empty + Titles[NotesList[6 + MenuInt]];
		}
		if(notesUnlocked >= 8){
			NoteObjects[7].SetActive(true);
			NoteObjects[7].SetActive(true);
			NoteObjects[7].GetComponent<TextMesh>().text = string.Empty + Titles[NotesList[7 + MenuInt]];
		}
	}
	
	public void ReadNote() {
        // ReadNumber is a position in the packed list, not a note id. With flags {1,0,1},
        // ReadNumber 1 gives NoteID 2.
        NoteID = NotesList[ReadNumber];
        LoadNote();
	}
	
	public void LoadNote() {
        MenuOpen = true;
        // The list is rebuilt before the text is written, so the menu reflects the current flags
        // when a note opens.
        CheckNotesUnlocked();
        NoteDatabase();
	}
	
	/// <summary>
	/// Fills the title and body for NoteID, taking the title from Titles at that same index. An id
	/// outside 0 to 17 leaves the previous text on screen.
	/// </summary>
	void NoteDatabase() {
		if(NoteID == 0) {
			TitleText.text = Titles[0];
			NoteText.text = "圣诞老人，我想要两件东西。     \n         我想要蓝色的熊仔。克莱尔 \n不会让我跟她一起玩的，除非我自己有一个。你可以\n给我最大的，拜托了。我还希望\n爸爸不要老是离开我们。我和克莱尔都\n很想他。我妈妈肯定也很想他。\n\t     \t\t\t\t\t\t\t\n               谢谢圣诞老人！ \n                       爱你的，伊桑。";
		}
		if(NoteID == 1) {
			TitleText.text = Titles[1];
			NoteText.text = "\t如果你找到这个...那么你就跟我一样迷失了。\n我已经漫无目的地游荡了好多天。\n我写这些是希望人们\n知道我在哪里...我害怕被\n遗忘。我应该从一开始就这样做。\n我不知道我是怎么来到了这里。我也不知道我 \n在哪里。 我不知道该去哪里。";
		}
		if(NoteID == 2) {
			TitleText.text = Titles[2];
			NoteText.text = "\t我在爷爷农场附近醒来。一段\n儿时的记忆涌上心头，但是 \nd内心深处却尖叫着叫我尽快 \n离开这里。";
		}
		if(NoteID == 3) {
			TitleText.text = Titles[3];
			NoteText.text = "\t我跑到了我们常去的一家\n 咖啡店。街道荒芜。\n天空阴沉。我坐了几个小时，\n静静地等着。什么也没有发生。\n阳光没有出现。";
		}
		if(NoteID == 4) {
			TitleText.text = Titles[4];
			NoteText.text = "\t我离开了咖啡店。做什么都比\n静静地坐在那里好。最终我偶遇了\n另一个灵魂。她是一个中年妇女，神经错乱的\n乞求什么药物。她让我想起了\n高中的一个朋友。我的胃在扭曲\n打结。我决定要帮助这位女士，\n但是她听不进去。";
		}
		if(NoteID == 5) {
			TitleText.text = Titles[5];
			NoteText.text = "\t我不善于交际。\n与别人对质让我感到惊慌。\n镇上的这个女人如此神经又神秘。 \n我说出来的每句话都很疯狂。 要不了\n多久我就会放弃。 我本应该留下来\n帮助她，的那是我很害怕。我应该留下的。";
		}
		if(NoteID == 6) {
			TitleText.text = Titles[6];
			NoteText.text = "\t内疚。没有那个女人开始\ng让我感到内疚。也许这就是我写这些的原因。\n但是...为什么我要向别人\n证明？ 怎样是正确的? 她举止\n怪异。如果她正常一点我就\n帮她了！是她自找的！我真是受够了这个地方。\n你不觉得到处都有一双眼睛偷偷的盯着你审视你吗?";
		}
		if(NoteID == 7) {
			TitleText.text = Titles[7];
			NoteText.text = "\t我是怎么来到这里的? 我在这个场地打了七年\n篮球。很久以前我就不再打了。\n一切看起来破烂不堪。";
		}
		if(NoteID == 8) {
			TitleText.text = Titles[8];
			NoteText.text = "\t地上有个声音怪怪的小男孩。\n你可以看见他脸上坚定的神情，但是\n他眼中耳朵泪水掩饰不了他的真实感受。展现你的能力\n人们就会渴望开发利用你。\n也许我应该就让他做一个孩子。";
		}
		if(NoteID == 9) {
			TitleText.text = Titles[9];
			NoteText.text = "\t我只是想帮忙。我以为我可以帮得上。\n我叫他，他看着我的眼睛，在我面前破碎了。";
		}
		if(NoteID == 10) {
			TitleText.text = Titles[10];
			NoteText.text = "\t我在一个地方睡着，在另一个地方醒来。\n想着这些谜团我的大脑才\n没有罢工。还是我自作孽? 因为我是个懦夫\n所以才在这里?";

		}
		if(NoteID == 11) {
			TitleText.text = Titles[11];
			NoteText.text = "\t一切都荒芜了。贫瘠毫无生命力。多云的天空\n在上空旋转。我被成千上万游荡的人包围\n他们是这个地方最好的\n反应。没有人相互对视。没有人相互\n交谈。我应该帮助他们吗...他们会帮助我吗? \n这有关系吗?";
		}
		if(NoteID == 12) {
			TitleText.text = Titles[12];
			NoteText.text = "涌来一大群人。\n我不知道他们要去哪里，\n但是哪里都比这里要好。";
		}
		if(NoteID == 13) {
			TitleText.text = Titles[13];
			NoteText.text = "不，我会再见到我的家人。\n我穿过人群。\n远处有一点微弱的白光。\n我要奔向它。";
		}
		if(NoteID == 14) {
			TitleText.text = Titles[14];
			NoteText.text = "克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔 克莱尔";
		}
		if(NoteID == 15) {
			TitleText.text = Titles[15];
			NoteText.text = "冰箱爆裂yo";
		}
		if(NoteID == 16) {
			TitleText.text = Titles[16];
			NoteText.text = "嘉年华很有趣yo";
		}
		if(NoteID == 17) {
			TitleText.text = Titles[17];
			NoteText.text = "Placeholder";
		}
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The check uses the array fetched on the previous frame, so a change in
		// SaveData.NoteStatus shows up one frame later.
		CheckNotesUnlocked();
		
		NotesUnlocked = GetComponent<SaveData>().NoteStatus;
		
	}
}
