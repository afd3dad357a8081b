/*
 * Provides 333 parameterless static accessors on the partial class j, each returning a string for
 * one fixed index from 682 to 1014. Each accessor reads ch at its own index and returns that
 * element when it is non-null. Only when the element is null does it call ci with the same index
 * and two more integers, returning whatever ci gives back, including null. The accessors share no
 * state except ch and do not call one another, so their call order does not matter. Across the
 * whole run, the second argument of each ci call plus its third argument equals the second
 * argument of the next accessor's call. The chain starts at 19829 and ends at 26616.
 */
namespace a
{
    internal partial class j
    {
        /// <summary>
        /// Worked trace: if ch[682] is non-null, that value is returned and ci is never reached.
        /// Otherwise ci(682, 19829, 64) supplies the result. 19829 plus 64 is 19893, which is the
        /// next accessor's second argument.
        /// </summary>
        public static string 쌭썪() => ch[682] ?? ci(682, 19829, 64);

        /// <summary>
        /// The first argument to ci always repeats the index used on ch, here and in every accessor
        /// below. If the two differed, the null test and the fallback call would refer to different
        /// entries.
        /// </summary>
        public static string 쌭쎆() => ch[683] ?? ci(683, 19893, 57);

        /// <summary>
        /// The chain continues: 19893 plus 57 gave this accessor its 19950, and 19950 plus 58 gives
        /// 20008 for the accessor below.
        /// </summary>
        public static string 쌭썡() => ch[684] ?? ci(684, 19950, 58);

        public static string 쌭쌯() => ch[685] ?? ci(685, 20008, 51);

        /// <summary>
        /// Short third arguments keep the chain unbroken: 20059 plus 24 is 20083, then 8 and 8 more
        /// give 20091 and 20099 in the next two accessors.
        /// </summary>
        public static string 쌭쎩() => ch[686] ?? ci(686, 20059, 24);

        public static string 쌭쎠() => ch[687] ?? ci(687, 20083, 8);

        public static string 쌭쌴() => ch[688] ?? ci(688, 20091, 8);

        /// <summary>
        /// Nothing in these accessors writes to ch. If ch[689] stays null, each call reaches ci
        /// again unless ci itself changes ch.
        /// </summary>
        public static string 쌭쎃() => ch[689] ?? ci(689, 20099, 31);

        public static string 쌭쎘() => ch[690] ?? ci(690, 20130, 19);

        public static string 쌭쎂() => ch[691] ?? ci(691, 20149, 18);

        public static string 쌭쎔() => ch[692] ?? ci(692, 20167, 11);

        public static string 쌭썮() => ch[693] ?? ci(693, 20178, 10);

        public static string 쌭쎅() => ch[694] ?? ci(694, 20188, 12);

        public static string 쌭썰() => ch[695] ?? ci(695, 20200, 11);

        public static string 쌭쎒() => ch[696] ?? ci(696, 20211, 8);

        public static string 쌭쌫() => ch[697] ?? ci(697, 20219, 8);

        /// <summary>
        /// The third argument here is 4, so 20227 plus 4 leaves 20231 for the accessor below. Small
        /// and large third arguments follow the same rule.
        /// </summary>
        public static string 쌭썊() => ch[698] ?? ci(698, 20227, 4);

        public static string 쌭썷() => ch[699] ?? ci(699, 20231, 9);

        public static string 쌭쌶() => ch[700] ?? ci(700, 20240, 8);

        public static string 쌭썽() => ch[701] ?? ci(701, 20248, 15);

        public static string 쌭쌹() => ch[702] ?? ci(702, 20263, 14);

        public static string 쌭썇() => ch[703] ?? ci(703, 20277, 20);

        public static string 쌭썉() => ch[704] ?? ci(704, 20297, 18);

        /// <summary>
        /// A third argument of 34 moves the next accessor's second argument from 20315 to 20349.
        /// </summary>
        public static string 쌭쌸() => ch[705] ?? ci(705, 20315, 34);

        public static string 쌭썣() => ch[706] ?? ci(706, 20349, 29);

        public static string 쌭썋() => ch[707] ?? ci(707, 20378, 13);

        public static string 쌭썲() => ch[708] ?? ci(708, 20391, 12);

        public static string 쌭쎧() => ch[709] ?? ci(709, 20403, 22);

        public static string 쌭쌬() => ch[710] ?? ci(710, 20425, 20);

        public static string 쌭쎇() => ch[711] ?? ci(711, 20445, 18);

        public static string 쌭썕() => ch[712] ?? ci(712, 20463, 16);

        public static string 쌭썚() => ch[713] ?? ci(713, 20479, 24);

        public static string 쌭쌰() => ch[714] ?? ci(714, 20503, 21);

        public static string 쌭쎎() => ch[715] ?? ci(715, 20524, 12);

        public static string 쌭썭() => ch[716] ?? ci(716, 20536, 11);

        public static string 쌭쎝() => ch[717] ?? ci(717, 20547, 25);

        public static string 쌭썺() => ch[718] ?? ci(718, 20572, 23);

        public static string 쌭쎈() => ch[719] ?? ci(719, 20595, 28);

        public static string 쌭써() => ch[720] ?? ci(720, 20623, 25);

        public static string 쌭쌪() => ch[721] ?? ci(721, 20648, 17);

        public static string 쌭썧() => ch[722] ?? ci(722, 20665, 15);

        public static string 쌭쌺() => ch[723] ?? ci(723, 20680, 18);

        public static string 쌭쎤() => ch[724] ?? ci(724, 20698, 16);

        public static string 쌭썔() => ch[725] ?? ci(725, 20714, 14);

        public static string 쌭쌼() => ch[726] ?? ci(726, 20728, 13);

        /// <summary>
        /// The third arguments here run 38, 33, 36, 31. This steps the second argument through
        /// 20741, 20779, 20812, 20848 and 20879.
        /// </summary>
        public static string 쌭썹() => ch[727] ?? ci(727, 20741, 38);

        public static string 쌭썖() => ch[728] ?? ci(728, 20779, 33);

        public static string 쌭쌽() => ch[729] ?? ci(729, 20812, 36);

        public static string 쌭쎚() => ch[730] ?? ci(730, 20848, 31);

        public static string 쌭썬() => ch[731] ?? ci(731, 20879, 26);

        public static string 쌭썳() => ch[732] ?? ci(732, 20905, 23);

        public static string 쌭쌿() => ch[733] ?? ci(733, 20928, 32);

        public static string 쌭썀() => ch[734] ?? ci(734, 20960, 27);

        public static string 쌭쎄() => ch[735] ?? ci(735, 20987, 36);

        public static string 쌭쎐() => ch[736] ?? ci(736, 21023, 31);

        public static string 쌭썥() => ch[737] ?? ci(737, 21054, 34);

        public static string 쌭쎁() => ch[738] ?? ci(738, 21088, 29);

        public static string 쌭썿() => ch[739] ?? ci(739, 21117, 26);

        public static string 쌭썑() => ch[740] ?? ci(740, 21143, 23);

        public static string 쌭썵() => ch[741] ?? ci(741, 21166, 24);

        public static string 쌭쌾() => ch[742] ?? ci(742, 21190, 21);

        public static string 쌭쎌() => ch[743] ?? ci(743, 21211, 32);

        public static string 쌭썦() => ch[744] ?? ci(744, 21243, 27);

        public static string 쌭쎉() => ch[745] ?? ci(745, 21270, 30);

        public static string 쌭썎() => ch[746] ?? ci(746, 21300, 25);

        public static string 쌭쎋() => ch[747] ?? ci(747, 21325, 30);

        public static string 쌭썸() => ch[748] ?? ci(748, 21355, 26);

        public static string 쌭썢() => ch[749] ?? ci(749, 21381, 28);

        public static string 쌭썆() => ch[750] ?? ci(750, 21409, 24);

        /// <summary>
        /// A third argument of 8 follows several in the twenties: 21433 plus 8 gives 21441, and the
        /// next accessor adds 7 to reach 21448.
        /// </summary>
        public static string 쌭쌻() => ch[751] ?? ci(751, 21433, 8);

        public static string 쌭썾() => ch[752] ?? ci(752, 21441, 7);

        public static string 쌭썏() => ch[753] ?? ci(753, 21448, 16);

        public static string 쌭쌱() => ch[754] ?? ci(754, 21464, 15);

        public static string 쌭썜() => ch[755] ?? ci(755, 21479, 31);

        public static string 쌭썃() => ch[756] ?? ci(756, 21510, 29);

        public static string 쌭썟() => ch[757] ?? ci(757, 21539, 37);

        public static string 쌭쎢() => ch[758] ?? ci(758, 21576, 32);

        public static string 쌭썗() => ch[759] ?? ci(759, 21608, 37);

        public static string 쌭쌲() => ch[760] ?? ci(760, 21645, 32);

        public static string 쌭썈() => ch[761] ?? ci(761, 21677, 24);

        public static string 쌭썅() => ch[762] ?? ci(762, 21701, 21);

        public static string 쌭쎑() => ch[763] ?? ci(763, 21722, 24);

        public static string 쌭쎜() => ch[764] ?? ci(764, 21746, 21);

        public static string 쌭썶() => ch[765] ?? ci(765, 21767, 33);

        public static string 쌭썂() => ch[766] ?? ci(766, 21800, 28);

        /// <summary>
        /// This is the last accessor whose name starts with the first character shared since index
        /// 682. 21828 plus 33 reaches 21861, the second argument of index 768.
        /// </summary>
        public static string 쌭쎡() => ch[767] ?? ci(767, 21828, 33);

        /// <summary>
        /// From index 768 to 895, the method names share a different first character, a run of 128
        /// accessors. The numeric chain carries straight on from 21861 without a gap.
        /// </summary>
        public static string 쎥쎦() => ch[768] ?? ci(768, 21861, 28);

        public static string 쎥썫() => ch[769] ?? ci(769, 21889, 23);

        public static string 쎥썛() => ch[770] ?? ci(770, 21912, 20);

        public static string 쎥쎍() => ch[771] ?? ci(771, 21932, 10);

        public static string 쎥쎖() => ch[772] ?? ci(772, 21942, 9);

        /// <summary>
        /// With a third argument of 35, 21951 plus 35 gives 21986.
        /// </summary>
        public static string 쎥쌭() => ch[773] ?? ci(773, 21951, 35);

        public static string 쎥쎥() => ch[774] ?? ci(774, 21986, 30);

        public static string 쎥쌮() => ch[775] ?? ci(775, 22016, 25);

        public static string 쎥썼() => ch[776] ?? ci(776, 22041, 22);

        public static string 쎥썝() => ch[777] ?? ci(777, 22063, 31);

        public static string 쎥썤() => ch[778] ?? ci(778, 22094, 26);

        public static string 쎥썙() => ch[779] ?? ci(779, 22120, 27);

        public static string 쎥쎙() => ch[780] ?? ci(780, 22147, 23);

        public static string 쎥썴() => ch[781] ?? ci(781, 22170, 15);

        public static string 쎥쌵() => ch[782] ?? ci(782, 22185, 14);

        public static string 쎥썒() => ch[783] ?? ci(783, 22199, 26);

        public static string 쎥쎗() => ch[784] ?? ci(784, 22225, 22);

        /// <summary>
        /// The third arguments are 8 here and 7 in the next accessor, taking the chain from 22247
        /// to 22255 and then 22262.
        /// </summary>
        public static string 쎥쎕() => ch[785] ?? ci(785, 22247, 8);

        public static string 쎥썄() => ch[786] ?? ci(786, 22255, 7);

        public static string 쎥썘() => ch[787] ?? ci(787, 22262, 30);

        public static string 쎥쎟() => ch[788] ?? ci(788, 22292, 26);

        public static string 쎥쎏() => ch[789] ?? ci(789, 22318, 25);

        public static string 쎥쌳() => ch[790] ?? ci(790, 22343, 22);

        public static string 쎥썓() => ch[791] ?? ci(791, 22365, 18);

        public static string 쎥쎛() => ch[792] ?? ci(792, 22383, 16);

        public static string 쎥썐() => ch[793] ?? ci(793, 22399, 23);

        public static string 쎥썱() => ch[794] ?? ci(794, 22422, 20);

        public static string 쎥쌷() => ch[795] ?? ci(795, 22442, 24);

        public static string 쎥쎓() => ch[796] ?? ci(796, 22466, 20);

        public static string 쎥썞() => ch[797] ?? ci(797, 22486, 23);

        public static string 쎥쎣() => ch[798] ?? ci(798, 22509, 21);

        public static string 쎥썯() => ch[799] ?? ci(799, 22530, 23);

        public static string 쎥썠() => ch[800] ?? ci(800, 22553, 20);

        public static string 쎥썻() => ch[801] ?? ci(801, 22573, 21);

        public static string 쎥쎊() => ch[802] ?? ci(802, 22594, 18);

        public static string 쎥썌() => ch[803] ?? ci(803, 22612, 22);

        public static string 쎥쎞() => ch[804] ?? ci(804, 22634, 19);

        public static string 쎥쎀() => ch[805] ?? ci(805, 22653, 10);

        /// <summary>
        /// Three small third arguments in a row, 4, 4 and 3, step the second argument from 22663 to
        /// 22667, 22671 and 22674.
        /// </summary>
        public static string 쎥쎨() => ch[806] ?? ci(806, 22663, 4);

        public static string 쎥썁() => ch[807] ?? ci(807, 22667, 4);

        public static string 쎥썍() => ch[808] ?? ci(808, 22671, 3);

        public static string 쎥썩() => ch[809] ?? ci(809, 22674, 18);

        public static string 쎥썪() => ch[810] ?? ci(810, 22692, 16);

        public static string 쎥쎆() => ch[811] ?? ci(811, 22708, 17);

        public static string 쎥썡() => ch[812] ?? ci(812, 22725, 15);

        public static string 쎥쌯() => ch[813] ?? ci(813, 22740, 10);

        public static string 쎥쎩() => ch[814] ?? ci(814, 22750, 9);

        public static string 쎥쎠() => ch[815] ?? ci(815, 22759, 9);

        public static string 쎥쌴() => ch[816] ?? ci(816, 22768, 8);

        public static string 쎥쎃() => ch[817] ?? ci(817, 22776, 17);

        public static string 쎥쎘() => ch[818] ?? ci(818, 22793, 15);

        public static string 쎥쎂() => ch[819] ?? ci(819, 22808, 16);

        public static string 쎥쎔() => ch[820] ?? ci(820, 22824, 14);

        public static string 쎥썮() => ch[821] ?? ci(821, 22838, 20);

        public static string 쎥쎅() => ch[822] ?? ci(822, 22858, 18);

        public static string 쎥썰() => ch[823] ?? ci(823, 22876, 17);

        public static string 쎥쎒() => ch[824] ?? ci(824, 22893, 15);

        public static string 쎥쌫() => ch[825] ?? ci(825, 22908, 13);

        public static string 쎥썊() => ch[826] ?? ci(826, 22921, 12);

        /// <summary>
        /// A third argument of 30 between smaller ones: 22933 plus 30 gives 22963.
        /// </summary>
        public static string 쎥썷() => ch[827] ?? ci(827, 22933, 30);

        public static string 쎥쌶() => ch[828] ?? ci(828, 22963, 10);

        public static string 쎥썽() => ch[829] ?? ci(829, 22973, 8);

        public static string 쎥쌹() => ch[830] ?? ci(830, 22981, 9);

        public static string 쎥썇() => ch[831] ?? ci(831, 22990, 8);

        public static string 쎥썉() => ch[832] ?? ci(832, 22998, 11);

        public static string 쎥쌸() => ch[833] ?? ci(833, 23009, 10);

        /// <summary>
        /// A third argument of 47 moves the chain from 23019 to 23066.
        /// </summary>
        public static string 쎥썣() => ch[834] ?? ci(834, 23019, 47);

        public static string 쎥썋() => ch[835] ?? ci(835, 23066, 8);

        public static string 쎥썲() => ch[836] ?? ci(836, 23074, 7);

        public static string 쎥쎧() => ch[837] ?? ci(837, 23081, 11);

        public static string 쎥쌬() => ch[838] ?? ci(838, 23092, 10);

        public static string 쎥쎇() => ch[839] ?? ci(839, 23102, 9);

        public static string 쎥썕() => ch[840] ?? ci(840, 23111, 8);

        public static string 쎥썚() => ch[841] ?? ci(841, 23119, 37);

        /// <summary>
        /// A third argument of 5: 23156 plus 5 is 23161.
        /// </summary>
        public static string 쎥쌰() => ch[842] ?? ci(842, 23156, 5);

        public static string 쎥쎎() => ch[843] ?? ci(843, 23161, 20);

        public static string 쎥썭() => ch[844] ?? ci(844, 23181, 18);

        public static string 쎥쎝() => ch[845] ?? ci(845, 23199, 27);

        public static string 쎥썺() => ch[846] ?? ci(846, 23226, 24);

        public static string 쎥쎈() => ch[847] ?? ci(847, 23250, 24);

        public static string 쎥써() => ch[848] ?? ci(848, 23274, 21);

        public static string 쎥쌪() => ch[849] ?? ci(849, 23295, 10);

        public static string 쎥썧() => ch[850] ?? ci(850, 23305, 9);

        public static string 쎥쌺() => ch[851] ?? ci(851, 23314, 18);

        public static string 쎥쎤() => ch[852] ?? ci(852, 23332, 17);

        public static string 쎥썔() => ch[853] ?? ci(853, 23349, 16);

        public static string 쎥쌼() => ch[854] ?? ci(854, 23365, 15);

        public static string 쎥썹() => ch[855] ?? ci(855, 23380, 14);

        public static string 쎥썖() => ch[856] ?? ci(856, 23394, 13);

        public static string 쎥쌽() => ch[857] ?? ci(857, 23407, 11);

        public static string 쎥쎚() => ch[858] ?? ci(858, 23418, 10);

        public static string 쎥썬() => ch[859] ?? ci(859, 23428, 13);

        public static string 쎥썳() => ch[860] ?? ci(860, 23441, 12);

        public static string 쎥쌿() => ch[861] ?? ci(861, 23453, 11);

        public static string 쎥썀() => ch[862] ?? ci(862, 23464, 10);

        public static string 쎥쎄() => ch[863] ?? ci(863, 23474, 25);

        public static string 쎥쎐() => ch[864] ?? ci(864, 23499, 22);

        public static string 쎥썥() => ch[865] ?? ci(865, 23521, 22);

        public static string 쎥쎁() => ch[866] ?? ci(866, 23543, 19);

        public static string 쎥썿() => ch[867] ?? ci(867, 23562, 13);

        public static string 쎥썑() => ch[868] ?? ci(868, 23575, 12);

        public static string 쎥썵() => ch[869] ?? ci(869, 23587, 24);

        public static string 쎥쌾() => ch[870] ?? ci(870, 23611, 19);

        /// <summary>
        /// A third argument of 40: 23630 plus 40 gives 23670.
        /// </summary>
        public static string 쎥쎌() => ch[871] ?? ci(871, 23630, 40);

        public static string 쎥썦() => ch[872] ?? ci(872, 23670, 20);

        public static string 쎥쎉() => ch[873] ?? ci(873, 23690, 10);

        public static string 쎥썎() => ch[874] ?? ci(874, 23700, 33);

        /// <summary>
        /// 160 is the largest third argument in this table. 23733 plus 160 gives 23893.
        /// </summary>
        public static string 쎥쎋() => ch[875] ?? ci(875, 23733, 160);

        public static string 쎥썸() => ch[876] ?? ci(876, 23893, 15);

        public static string 쎥썢() => ch[877] ?? ci(877, 23908, 21);

        public static string 쎥썆() => ch[878] ?? ci(878, 23929, 24);

        /// <summary>
        /// A third argument of 157: 23953 plus 157 gives 24110, the second argument of index 880.
        /// </summary>
        public static string 쎥쌻() => ch[879] ?? ci(879, 23953, 157);

        public static string 쎥썾() => ch[880] ?? ci(880, 24110, 21);

        public static string 쎥썏() => ch[881] ?? ci(881, 24131, 16);

        public static string 쎥쌱() => ch[882] ?? ci(882, 24147, 13);

        public static string 쎥썜() => ch[883] ?? ci(883, 24160, 20);

        public static string 쎥썃() => ch[884] ?? ci(884, 24180, 51);

        /// <summary>
        /// Third arguments of 51 in the previous accessor and 75 here take the chain from 24180 to
        /// 24231 and then 24306.
        /// </summary>
        public static string 쎥썟() => ch[885] ?? ci(885, 24231, 75);

        public static string 쎥쎢() => ch[886] ?? ci(886, 24306, 18);

        public static string 쎥썗() => ch[887] ?? ci(887, 24324, 20);

        public static string 쎥쌲() => ch[888] ?? ci(888, 24344, 15);

        public static string 쎥썈() => ch[889] ?? ci(889, 24359, 7);

        public static string 쎥썅() => ch[890] ?? ci(890, 24366, 25);

        public static string 쎥쎑() => ch[891] ?? ci(891, 24391, 26);

        /// <summary>
        /// A third argument of 125: 24417 plus 125 gives 24542.
        /// </summary>
        public static string 쎥쎜() => ch[892] ?? ci(892, 24417, 125);

        public static string 쎥썶() => ch[893] ?? ci(893, 24542, 17);

        public static string 쎥썂() => ch[894] ?? ci(894, 24559, 14);

        /// <summary>
        /// This is the last of the 128 accessors that began at index 768. 24573 plus 13 gives
        /// 24586, which the next accessor uses as its second argument.
        /// </summary>
        public static string 쎥쎡() => ch[895] ?? ci(895, 24573, 13);

        /// <summary>
        /// From index 896 to 1014, the names share another first character, a run of 119 accessors.
        /// The chain resumes at 24586.
        /// </summary>
        public static string 쌮쎦() => ch[896] ?? ci(896, 24586, 16);

        public static string 쌮썫() => ch[897] ?? ci(897, 24602, 16);

        public static string 쌮썛() => ch[898] ?? ci(898, 24618, 15);

        public static string 쌮쎍() => ch[899] ?? ci(899, 24633, 44);

        public static string 쌮쎖() => ch[900] ?? ci(900, 24677, 31);

        /// <summary>
        /// A third argument of 78 after one of 31: 24677 plus 31 is 24708, and 24708 plus 78 is
        /// 24786.
        /// </summary>
        public static string 쌮쌭() => ch[901] ?? ci(901, 24708, 78);

        public static string 쌮쎥() => ch[902] ?? ci(902, 24786, 47);

        public static string 쌮쌮() => ch[903] ?? ci(903, 24833, 18);

        public static string 쌮썼() => ch[904] ?? ci(904, 24851, 28);

        /// <summary>
        /// A third argument of 110: 24879 plus 110 gives 24989.
        /// </summary>
        public static string 쌮썝() => ch[905] ?? ci(905, 24879, 110);

        public static string 쌮썤() => ch[906] ?? ci(906, 24989, 12);

        public static string 쌮썙() => ch[907] ?? ci(907, 25001, 11);

        public static string 쌮쎙() => ch[908] ?? ci(908, 25012, 7);

        public static string 쌮썴() => ch[909] ?? ci(909, 25019, 7);

        public static string 쌮쌵() => ch[910] ?? ci(910, 25026, 9);

        public static string 쌮썒() => ch[911] ?? ci(911, 25035, 8);

        public static string 쌮쎗() => ch[912] ?? ci(912, 25043, 12);

        public static string 쌮쎕() => ch[913] ?? ci(913, 25055, 11);

        public static string 쌮썄() => ch[914] ?? ci(914, 25066, 9);

        /// <summary>
        /// This accessor and the three below each add 7, stepping the second argument through
        /// 25075, 25082, 25089, 25096 and 25103.
        /// </summary>
        public static string 쌮썘() => ch[915] ?? ci(915, 25075, 7);

        public static string 쌮쎟() => ch[916] ?? ci(916, 25082, 7);

        public static string 쌮쎏() => ch[917] ?? ci(917, 25089, 7);

        public static string 쌮쌳() => ch[918] ?? ci(918, 25096, 7);

        public static string 쌮썓() => ch[919] ?? ci(919, 25103, 9);

        public static string 쌮쎛() => ch[920] ?? ci(920, 25112, 9);

        /// <summary>
        /// Two third arguments of 5 in a row: 25121 to 25126, then 25131.
        /// </summary>
        public static string 쌮썐() => ch[921] ?? ci(921, 25121, 5);

        public static string 쌮썱() => ch[922] ?? ci(922, 25126, 5);

        public static string 쌮쌷() => ch[923] ?? ci(923, 25131, 12);

        public static string 쌮쎓() => ch[924] ?? ci(924, 25143, 11);

        public static string 쌮썞() => ch[925] ?? ci(925, 25154, 10);

        public static string 쌮쎣() => ch[926] ?? ci(926, 25164, 9);

        public static string 쌮썯() => ch[927] ?? ci(927, 25173, 12);

        public static string 쌮썠() => ch[928] ?? ci(928, 25185, 11);

        public static string 쌮썻() => ch[929] ?? ci(929, 25196, 12);

        public static string 쌮쎊() => ch[930] ?? ci(930, 25208, 11);

        public static string 쌮썌() => ch[931] ?? ci(931, 25219, 29);

        public static string 쌮쎞() => ch[932] ?? ci(932, 25248, 26);

        public static string 쌮쎀() => ch[933] ?? ci(933, 25274, 14);

        public static string 쌮쎨() => ch[934] ?? ci(934, 25288, 13);

        public static string 쌮썁() => ch[935] ?? ci(935, 25301, 20);

        /// <summary>
        /// A third argument of 46: 25321 plus 46 gives 25367.
        /// </summary>
        public static string 쌮썍() => ch[936] ?? ci(936, 25321, 46);

        public static string 쌮썩() => ch[937] ?? ci(937, 25367, 10);

        public static string 쌮썪() => ch[938] ?? ci(938, 25377, 9);

        public static string 쌮쎆() => ch[939] ?? ci(939, 25386, 13);

        public static string 쌮썡() => ch[940] ?? ci(940, 25399, 12);

        public static string 쌮쌯() => ch[941] ?? ci(941, 25411, 17);

        public static string 쌮쎩() => ch[942] ?? ci(942, 25428, 16);

        public static string 쌮쎠() => ch[943] ?? ci(943, 25444, 12);

        public static string 쌮쌴() => ch[944] ?? ci(944, 25456, 11);

        public static string 쌮쎃() => ch[945] ?? ci(945, 25467, 21);

        public static string 쌮쎘() => ch[946] ?? ci(946, 25488, 19);

        public static string 쌮쎂() => ch[947] ?? ci(947, 25507, 21);

        public static string 쌮쎔() => ch[948] ?? ci(948, 25528, 20);

        public static string 쌮썮() => ch[949] ?? ci(949, 25548, 13);

        public static string 쌮쎅() => ch[950] ?? ci(950, 25561, 12);

        public static string 쌮썰() => ch[951] ?? ci(951, 25573, 15);

        public static string 쌮쎒() => ch[952] ?? ci(952, 25588, 14);

        public static string 쌮쌫() => ch[953] ?? ci(953, 25602, 17);

        public static string 쌮썊() => ch[954] ?? ci(954, 25619, 16);

        public static string 쌮썷() => ch[955] ?? ci(955, 25635, 17);

        public static string 쌮쌶() => ch[956] ?? ci(956, 25652, 16);

        public static string 쌮썽() => ch[957] ?? ci(957, 25668, 14);

        public static string 쌮쌹() => ch[958] ?? ci(958, 25682, 13);

        public static string 쌮썇() => ch[959] ?? ci(959, 25695, 16);

        public static string 쌮썉() => ch[960] ?? ci(960, 25711, 15);

        public static string 쌮쌸() => ch[961] ?? ci(961, 25726, 13);

        public static string 쌮썣() => ch[962] ?? ci(962, 25739, 12);

        public static string 쌮썋() => ch[963] ?? ci(963, 25751, 11);

        public static string 쌮썲() => ch[964] ?? ci(964, 25762, 10);

        public static string 쌮쎧() => ch[965] ?? ci(965, 25772, 10);

        public static string 쌮쌬() => ch[966] ?? ci(966, 25782, 9);

        public static string 쌮쎇() => ch[967] ?? ci(967, 25791, 9);

        public static string 쌮썕() => ch[968] ?? ci(968, 25800, 8);

        /// <summary>
        /// Third arguments of 34 here and 32 below take the chain from 25808 to 25842 and then
        /// 25874.
        /// </summary>
        public static string 쌮썚() => ch[969] ?? ci(969, 25808, 34);

        public static string 쌮쌰() => ch[970] ?? ci(970, 25842, 32);

        public static string 쌮쎎() => ch[971] ?? ci(971, 25874, 8);

        public static string 쌮썭() => ch[972] ?? ci(972, 25882, 7);

        public static string 쌮쎝() => ch[973] ?? ci(973, 25889, 26);

        public static string 쌮썺() => ch[974] ?? ci(974, 25915, 24);

        public static string 쌮쎈() => ch[975] ?? ci(975, 25939, 14);

        public static string 쌮써() => ch[976] ?? ci(976, 25953, 13);

        public static string 쌮쌪() => ch[977] ?? ci(977, 25966, 11);

        public static string 쌮썧() => ch[978] ?? ci(978, 25977, 10);

        /// <summary>
        /// A third argument of 49: 25987 plus 49 gives 26036.
        /// </summary>
        public static string 쌮쌺() => ch[979] ?? ci(979, 25987, 49);

        public static string 쌮쎤() => ch[980] ?? ci(980, 26036, 13);

        public static string 쌮썔() => ch[981] ?? ci(981, 26049, 12);

        public static string 쌮쌼() => ch[982] ?? ci(982, 26061, 18);

        public static string 쌮썹() => ch[983] ?? ci(983, 26079, 16);

        /// <summary>
        /// Third arguments of 55 here and 49 below move the chain from 26095 to 26150 and then
        /// 26199.
        /// </summary>
        public static string 쌮썖() => ch[984] ?? ci(984, 26095, 55);

        public static string 쌮쌽() => ch[985] ?? ci(985, 26150, 49);

        public static string 쌮쎚() => ch[986] ?? ci(986, 26199, 11);

        public static string 쌮썬() => ch[987] ?? ci(987, 26210, 10);

        public static string 쌮썳() => ch[988] ?? ci(988, 26220, 14);

        public static string 쌮쌿() => ch[989] ?? ci(989, 26234, 13);

        public static string 쌮썀() => ch[990] ?? ci(990, 26247, 8);

        /// <summary>
        /// A third argument of 6: 26255 plus 6 gives 26261.
        /// </summary>
        public static string 쌮쎄() => ch[991] ?? ci(991, 26255, 6);

        public static string 쌮쎐() => ch[992] ?? ci(992, 26261, 17);

        public static string 쌮썥() => ch[993] ?? ci(993, 26278, 16);

        public static string 쌮쎁() => ch[994] ?? ci(994, 26294, 12);

        public static string 쌮썿() => ch[995] ?? ci(995, 26306, 20);

        public static string 쌮썑() => ch[996] ?? ci(996, 26326, 20);

        public static string 쌮썵() => ch[997] ?? ci(997, 26346, 18);

        /// <summary>
        /// Third arguments of 27 and 25 step the chain from 26364 to 26391 and then 26416.
        /// </summary>
        public static string 쌮쌾() => ch[998] ?? ci(998, 26364, 27);

        public static string 쌮쎌() => ch[999] ?? ci(999, 26391, 25);

        public static string 쌮썦() => ch[1000] ?? ci(1000, 26416, 19);

        public static string 쌮쎉() => ch[1001] ?? ci(1001, 26435, 17);

        public static string 쌮썎() => ch[1002] ?? ci(1002, 26452, 22);

        public static string 쌮쎋() => ch[1003] ?? ci(1003, 26474, 21);

        public static string 쌮썸() => ch[1004] ?? ci(1004, 26495, 22);

        public static string 쌮썢() => ch[1005] ?? ci(1005, 26517, 8);

        public static string 쌮썆() => ch[1006] ?? ci(1006, 26525, 7);

        /// <summary>
        /// Two consecutive third arguments of 8 take the chain from 26532 to 26540 and then 26548.
        /// </summary>
        public static string 쌮쌻() => ch[1007] ?? ci(1007, 26532, 8);

        public static string 쌮썾() => ch[1008] ?? ci(1008, 26540, 8);

        public static string 쌮썏() => ch[1009] ?? ci(1009, 26548, 17);

        public static string 쌮쌱() => ch[1010] ?? ci(1010, 26565, 16);

        public static string 쌮썜() => ch[1011] ?? ci(1011, 26581, 8);

        public static string 쌮썃() => ch[1012] ?? ci(1012, 26589, 7);

        public static string 쌮썟() => ch[1013] ?? ci(1013, 26596, 11);

        /// <summary>
        /// This is the last accessor in the table: ci(1014, 26607, 9) ends the chain at 26616.
        /// Together, these accessors read ch only at indices 682 through 1014.
        /// </summary>
        public static string 쌮쎢() => ch[1014] ?? ci(1014, 26607, 9);
    }
}
