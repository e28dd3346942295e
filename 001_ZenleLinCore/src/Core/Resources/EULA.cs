/*
 * Holds one end-user license agreement as compile-time string constants, one per language. Each
 * constant's name ends in the two-letter ISO 639-1 code of the language it is written in. There is
 * also a static field that maps string keys to integer values. The constants are pure data:
 * nothing here picks a language, formats the text or checks its content, and callers read a
 * constant directly by its name. Because each value is a const, the compiler copies it into every
 * assembly that references it, so a change to the text reaches those assemblies only after they
 * are rebuilt.
 */
using System.Collections.Generic;
using ZenleLin.Models;
namespace ZenleLin.Core.Resources {
	public partial class EULA {

		#region EULA Text content
		/// <summary>
		/// Arabic text, shown right to left. It also holds Latin fragments such as "BXA", "NFR" and
		/// "CFR" and ASCII digits, so the Unicode bidirectional algorithm reorders runs when the
		/// text is drawn. A control that lays text out only left to right will show punctuation and
		/// these fragments in a different order from how they are stored. In this verbatim literal
		/// each doubled quote stands for one quote character, and every line break is kept exactly
		/// as the source file stores it, whether LF or CRLF. The value therefore has no fixed
		/// line-ending convention of its own.
		/// </summary>
		public const string EULA_AR = @"مينتيك متعال
التراخيص : 1

نهاية اتفاقية ترخيص المستخدم للبرمجيات مينتيك

هام -- اقرأ بعناية : هذا المستخدم مينتيك اتفاقية ترخيص (""اتفاقية الترخيص"") هي اتفاقية قانونية بينك (سواء كان فردا أو كيانا واحدا) وشركة مينتيك للمنتج البرامج منتيك المحددة أعلاه ، والذي يتضمن برامج الكمبيوتر ويمكن أن تشمل وسائل الاعلام المرتبطة بها ، والمواد المطبوعة ، و ""أون لاين"" أو الوثائق الإلكترونية (""منتجات البرمجيات""). منتج البرنامج يشمل أيضا أي تحديثات وملاحق للمنتج البرامج الأصلية المقدمة إليكم من مينتيك. أي البرامج المقدمة مع المنتج البرامج التي يتم المرتبطة مرخص ترخيص المستخدم النهائي منفصلة اتفاق لكم وفقا لأحكام هذا الاتفاق الرخصة. عن طريق تثبيت والنسخ ، وتحميل ، والوصول به أو خلاف ذلك منتج البرامج ، فإنك توافق على أن تكون ملزمة لشروط هذه أيولا. إذا كنت لا توافق على شروط هذه أيولا ، لا تثبيت أو استخدام منتج البرامج ؛ قد ومع ذلك ، إعادته إلى مكانك من شراء لكامل المبلغ.


منتجات البرمجيات الترخيص

محمي منتج البرنامج بموجب قوانين حقوق المؤلف والمعاهدات الدولية لحقوق النشر ، فضلا عن غيرها من قوانين الملكية الفكرية والمعاهدات الدولية. تم ترخيص منتج البرنامج ، وليس بيعها.

1. منح الترخيص. هذه أيولا تمنحك الحقوق التالية :

برامج التطبيقات. يجوز لك تثبيت واستخدام والوصول ، عرض ، تشغيل ، أو خلاف ذلك التفاعل مع (""تشغيل"") نسخة واحدة من منتج البرامج ، أو أي إصدار سابق لنظام التشغيل نفسه ، على كمبيوتر واحد ، محطة ومحطة ، وأجهزة الكمبيوتر المحمولة ، البيجر ""الهواتف الذكية"" ، أو غيرها من الأجهزة الإلكترونية الرقمية (""الكمبيوتر"").

تخزين / استخدام الشبكة. يمكنك أيضا تخزين أو تثبيت نسخة من المنتج البرنامج على جهاز تخزين ، مثل خادم الشبكة ، وتستخدم فقط في الناتج وتشغيل البرمجيات على أجهزة الكمبيوتر الأخرى على شبكة داخلية ، ولكن يجب الحصول على ترخيص واهدي لكل كمبيوتر منفصل على منتج البرامج التي يتم تشغيلها من جهاز التخزين. لا يجوز الترخيص للمنتج البرامج تكون مشتركة أو استخدامها بشكل متزامن على أجهزة كمبيوتر مختلفة.

حزمة ترخيص. إذا هذه الحزمة هي رخصة مينتيك حزمة ، قد نسخ إضافية من تشغيل الكمبيوتر برامج جزء من منتج البرامج تصل إلى عدد النسخ المحددة أعلاه بأنه ""مرخص نسخ"".

تحفظ الحقوق. جميع الحقوق محفوظة لا يمنح صراحة مينتيك.

2. الوصف من الحقوق الأخرى والقيود.

ليس من أجل برامج إعادة البيع. إذا كان المنتج هو البرنامج المسمى ""ليس لإعادة بيعها"" أو ""NFR"" ، ثم ، على الرغم من الأجزاء الأخرى من هذه أيولا ، يقتصر استخدامك للمنتج البرامج لاستخدامها في مظاهرة ، واختبار ، أو لأغراض التقييم والتي قد لا بيعها ، أو نقل ذلك عن القيمة ، منتج البرامج.

قيود على الهندسة العكسية وتفريغ ، والتفكيك. لا يجوز لك عكس هندسة أو فك أو تفكيك منتج البرامج ، باستثناء وإلا بقدر ما يسمح به صراحة مثل هذا النشاط من قبل القانون المطبق على الرغم من هذا القيد.

فصل مكونات. تم ترخيص منتج البرنامج كمنتج واحد. قد لا أجزائه المكونة يمكن فصلها للاستخدام على أكثر من كمبيوتر واحد.

العلامات التجارية. هذه أيولا لا يعطيك أي حقوق في اتصال مع أي علامات تجارية أو علامات خدمة لمينتيك.

الإيجار. لا يجوز لك تأجير أو استئجار ، أو تقديم منتج البرامج.

خدمات الدعم. مينتيك قد توفر لك خدمات الدعم ذات الصلة للمنتج البرنامج (""خدمات الدعم""). ويخضع استخدام خدمات دعم السياسات والبرامج شركة مينتيك في مينتيك للمواد المقدمة. قدمت أي رمز البرنامج التكميلي لك كجزء من خدمات الدعم يعتبر جزءا من منتج البرامج وتخضع لأحكام وشروط اتفاقية الترخيص. فيما يتعلق بالمعلومات التقنية التي تقدمها مينتيك كجزء من خدمات الدعم ، مينتيك قد تستخدم هذه المعلومات لأغراض تجارية ، بما في ذلك لدعم وتطوير المنتجات. سوف مينتيك لا تستخدم هذه المعلومات التقنية في شكل يمكن أن تحدد لك شخصيا.

نقل البرمجيات. ويجوز للمرخص له الأولية للمنتج البرامج جعل نقل لمرة واحدة دائمة العضوية في اتفاقية الترخيص ومنتج البرامج مباشرة فقط إلى المستخدم النهائي. ويجب أن تشمل جميع نقل من منتج البرامج (بما في ذلك جميع الأجزاء المكونة ، ووسائل الإعلام والمواد المطبوعة ، أي ترقيات ، هذه أيولا ، وعند الاقتضاء ، وشهادة توثيق البرامج). قد لا يكون هذا النقل عن طريق الشحن أو نقل أي الأخرى غير المباشرة. ويجب على هذه المحال من نقل لمرة واحدة توافق على الامتثال لشروط اتفاقية الترخيص هذه ، بما في ذلك الالتزام بعدم نقل المزيد من هذا المنتج أيولا والبرامج.

الإنهاء. دون المساس بأية حقوق أخرى ، قد مينتيك إنهاء هذه أيولا إذا كنت لا تمتثل لأحكام وشروط هذه أيولا. وفي هذه الحالة ، يجب تدمير كل نسخ من منتج البرامج وجميع الأجزاء المكونة لها.

3. ترقيات. إذا تم تصنيف منتج البرامج كترقية ، يجب عليك ترخيصه على النحو الملائم لاستخدام المنتج التي حددتها مينتيك بأنها مؤهلة للحصول على ترقية من أجل استخدام منتج البرامج. المسمى منتج البرامج كترقية يستبدل و / أو المكملات الغذائية (وربما تعطيل) المنتج الذي شكل الأساس لأهليتك للحصول على الترقية. يجوز لك استخدام ناتج ترقية فقط وفقا لشروط هذه أيولا. إذا منتج البرامج ترقية مكون من مجموعة من البرامج التي كنت مرخص لمنتج واحد ، ويمكن استخدام منتج البرامج ونقل فقط كجزء من تلك الحزمة منتج واحد ، وربما لا يمكن فصلها للاستخدام على أكثر من كمبيوتر واحد.

4. حقوق الطبع والنشر. جميع حقوق المؤلف والعنوان في ومنتج البرامج (بما في ذلك ولكن لا تقتصر على أي صور ، والصور الفوتوغرافية والرسوم المتحركة والفيديو والصوت والموسيقى ، والنص ، و ""تطبيقات"" دمجها في منتج البرامج) ، والمواد المطبوعة المصاحبة ، ونسخ من أي هي ملك لمنتج البرامج التي مينتيك أو مورديها. جميع حقوق الملكية والملكية الفكرية في وإلى المحتوى الذي يمكن الوصول إليه من خلال استخدام منتج البرامج هو ملك لمالك المحتوى وقد تخضع لقانون حقوق الطبع والنشر المعمول به وغيرها من قوانين الملكية الفكرية والمعاهدات. هذه أيولا لا تمنحك حقوقا لاستخدام أي هذا المحتوى. إذا منتج البرامج تحتوي على وثائق توفر في شكل إلكتروني فقط ، تستطيع طباعة نسخة من هذه الوثيقة الإلكترونية. قد لا نسخ من المواد المطبوعة المصاحبة للمنتج البرامج.

5. تطبيق مزدوج وسائل الإعلام. قد تحصل على منتج البرامج في أكثر من وسيلة الإعلام. بغض النظر عن نوع أو حجم الوسط ، قد استخدام وسيلة واحدة فقط الذي هو مناسب لجهاز الكمبيوتر الخاص بك وحيد. قد لا تشغيل الوسائل الأخرى على جهاز كمبيوتر آخر. قد لا الإقراض ، أو تأجير ، أو خلاف ذلك نقل وسيلة الإعلام الأخرى لمستخدم آخر ، إلا كجزء من النقل الدائم (حسبما هو مبين أعلاه) ، من منتج البرامج.

6. نسخة احتياطية. بعد تثبيت نسخة من البرنامج المنتج وفقا لهذا ترخيص المستخدم النهائي ، قد تحتفظ الأصلي على وسائل الإعلام التي قدمت منتج البرنامج من قبل مينتيك حصرا لأغراض النسخ الاحتياطي أو الأرشفة. إذا كانت هناك حاجة لاستخدام الوسط الأصلي على جهاز الكمبيوتر منتج البرامج ، يمكنك عمل نسخة واحدة من منتج البرامج حصرا لأغراض النسخ الاحتياطي أو الأرشفة. ما لم ينص عليه صراحة في هذا ترخيص المستخدم النهائي ، قد لا تصنع نسخا خلاف ذلك جدًا من منتج البرامج أو المواد المطبوعة المصاحبة للمنتج البرامج.

7. السلطات المقيدة للحكومة الأمريكية. جميع منتج البرامج الواردة إلى الحكومة الأمريكية بناء على الطلبات المقدمة في أو بعد 1 كانون الأول 1995 الموردة مع الحقوق التجارية والقيود الأخرى الموضحة في أماكن أخرى من هذا القبيل. جميع منتج البرامج الواردة إلى الحكومة الأمريكية بناء على الطلبات المقدمة قبل 1 كانون الأول 1995 الموردة مع عدد الحقوق المقيدة على النحو المبين في ، 52 قانون العقارات 48 CFR 14 (يونيو 1987) أو خلاف ذلك ، 48 ج .F.R. 252.227-7013 (تشرين الأول / أكتوبر 1998) على النحو واجب التطبيق.

8. قيود التصدير. فإنك توافق على أنك لن تقوم بتصدير أو إعادة تصدير منتج البرانامج ، أي جزء منه ، أو أي عملية خدمة التي هي نتاج مباشر للمنتج البرانامج (وإشارة إلى ما ورد أعلاه مجتمعة ""المكونة المقيدة""), إلى أي بلد ، أفراد ، أو كيانات تخضع لقيود التصدير الأمريكية. كنت توافق على وجه التحديد لا لتصدير أو إعادة تصدير أي من المكونات المقيدة (أنا) إلى أي بلد التي فرضت بالولايات المتحدة أو تقييد تصدير السلع أو الخدمات ، التي تشمل حاليا ولكن ليس بالضرورة أن يقتصر على كوبا ، إيران العراق وليبيا وكوريا الشمالية والسودان وسوريا ، أو من جانب أي دولة من مثل هذا البلد حيثما وجدت ، الذين يعتزمون نقل أو نقل المكونات المقيدة إلى مثل هذا البلد ، (ثانيا) إلى أي شخص أو كيان التي تعرف أو ليس لديك أسباب لمعرفة وسوف تستخدم المكونات المقيدة في تصميم ، تطوير ، أو إنتاج الأسلحة النووية والكيميائية والبيولوجية ؛ pr (iii) إلى أي شخص أو كيان التي تم منعها من المشاركة في المعاملات التصدير الأمريكي من جهاز فدرالي لل الحكومة. أنتم تكفلون وتمثلون أنه لم يعلق من BXA ولا أي وكالة فدرالية الأمريكية الأخرى ، ألغي ، أو حق التصدير نفيت.

متفرقات

إذا حصلت على هذا المنتج البرانامج في الولايات المتحدة ، هذا أيولا ويخضع لقوانين ولاية فلوريدا. فإنك توافق على الدائرة قضائية لأي نزاع ينشأ عن هذا النزاع أن يسمع في المحاكم الولاية في مقاطعة بينيلاس ، فلوريدا ، أو المحكمة الجزئية الأمريكية لمقاطعة وسط فلوريدا ، قسم تامبا.

هل لديك أي أسئلة حول هذا ترخيص المستخدم النهائي ، أو إذا كنت ترغب في الاتصال مينتيك لأي سبب من الأسباب ، يرجى الكتابة إلى مينتيك كوربوريشن ، 500 شارع رئيسي ، الوحدة ، ليكسايد ، فلوريدا 30000 أو إرسال بريد إلكتروني إلى sales@quaralin.example.


ضمان محدود

الضمان المحدود للمنتجات التي تم الحصول عليها المنتج البرانامج في الولايات المتحدة. ضمان مينتيك أن (أ) منتج البرامج سوف تؤدي جوهريا وفقا للمواد التي يصحبها الكتابي لفترة من تسعين (90) يوما من تاريخ أو تلقي المنتج البرانامج ، (ب) أي دعم الخدمات التي تقدمها مينتيك سوف يكون إلى حد كبير كما هو موضح في المواد المكتوبة ذات الصلة التي تقدمها مينتيك لكم ، وسوف مينتيك دعم المهندسين بذل جهود معقولة تجاريا لحل أي مشكلة قضايا. بعض الولايات والمناطق القضائية لا تسمح بقيود على مدة الضمن المتضمن ، قد لا تنطبق ما سبق التقييد إليك. إلى الحد المسموح به في القانون المعمول به ، وتقتصر الضمانات الضمنية على منتج البرامج ، في حال وجودها ، على تسعين (90) يوما.

عملاء الانتصاف. الترويج و اللحمة بالبرتقال من مسؤولية الموردين بها ، واستصلاحا دائما كنت يكون ، في خيار مينتيك ، إما (ا) إعادة السعر المدفوع ، إن وجدت ، أو (ب) إصلاح أو استبدال منتج البرامج التي لا تفي الضمان المحدود الخاصة بشركة مينتيك والتي ارجع الترويج و اللحمة بالبرتقال مينتيك مع نسخة من فاتورة الشراء. وهذه الضمانة المحدودة هي لاغية إذا حدث فشل منتج البرامج نتيجة للحادث ، أو سوء استخدام ، أو سوء تطبيق. أي منتج البرامج استبدال سوف توضع ضمان الباقي من فترة الضمان الأصلية ، أو ثلاثون (30) يوما ، أيهما أطول. خارج الولايات المتحدة ، لا تتاح هذه الانتصاف ولا أي من خدمات الدعم من قبل مينتيك دون دليل شراء من مصدر دولي مرخص.


لا تحذير آخر. إلى أقصى حد يسمح به القانون المعمول به ، مينتيك وموردوها ترفض جميع الضمانات والشروط ، صراحة أو ضمنا ، بما في ذلك على سبيل المثال لا الحصر ، الضمانات المتضمنة للMERCHANABILITY ، وملاءمته لغرض معين ، لقب وعدم الاعتداء ، فيما يتعلق الترويج و اللحمة بالبرتقال ، وفشل توفير او ال privide خدمات الدعم. ويعطيك هذا الضمان المحدود حقوقا قانونية محددة. قد يكون لديك غيرها تختلف من الدولة / الضمان / الحكومة الولاية.


تحديد المسؤولية. إلى أقصى حد يسمح به القانون المعمول به ، في أي حال من الأحوال يكون مينتيك أو موردوها مسؤولا عن أي أضرار خاصة ، عرضية ، غير المباشرة أو التبعية (بما في ذلك خسارة الأرباح التجارية ، وانقطاع الأعمال التجارية ضاعت معلومات العمل التجاري ، أو أي دون أن تفقد PERCUNIARY) الناشئة عن استخدام أو عدم القدرة على استخدام المنتج البرانامج أو توفير أو عدم توفير خدمات الدعم ، حتى ولو تم إبلاغها مينتيك لإمكانية حدوث هذا الضرر. في كل حال ، وإن المسؤولية الكاملة مينتيك في ظل أي حكم من هذا ترخيص المستخدم النهائي تقتصر على مزيد من مبلغ دفعه بالفعل من قبل الترويج و اللحمة بالبرتقال لمنتج البرامج أو دولار أمريكي $ 5.00 ؛ توفير ، ومع ذلك ، إذا كنت قد دخلت الى مينتيك دعم اتفاقية الخدمات ، وفقا لقوانين مرات بطولية كاملة مسؤولية بشأن خدمات الدعم التي سيحكمها شروط تلك الاتفاقية. نظرا لأن بعض الولايات والسلطات القضائية لا تسمح استبعاد أو الحد من المسؤولية ، قد لا تنطبق ما سبق التقييد عليك.";
		/// <summary>
		/// German text with umlauts and ß. The compiler turns these into UTF-16 code units only if
		/// it reads the source file in the encoding it was saved in. Re-saving the file in a legacy
		/// code page, or opening it as one, would change these letters in the compiled constant
		/// without any error. Like the other constants, the title line and the "Lizenzen: 1" line
		/// come first, then paragraphs separated by blank lines. A blank line here is just two
		/// consecutive line breaks inside the value, so editing the empty lines changes the string
		/// that callers receive.
		/// </summary>
		public const string EULA_DE = @"QUARALIN transzendenten
Lizenzen: 1

ENDBENUTZER-LIZENZVERTRAG FÜR SOFTWARE QUARALIN

WICHTIG - LESEN: Dieser Quaralin End-User License Agreement (""EULA"") ist ein rechtsgültiger Vertrag zwischen Ihnen (entweder eine Einzelperson oder eine juristische Person) und Quaralin Corporation für die Quaralin oben näher bezeichnete Softwareprodukt, das Computersoftware besteht und darüber hinaus dazugehörige Medien, gedruckte Materialien und ""online"" oder elektronische Dokumentation (""SOFTWAREPRODUKT""). Das SOFTWAREPRODUKT umfasst auch alle Updates und Ergänzungen zum ursprünglichen SOFTWAREPRODUKT, die Sie von Quaralin. Jede Software, zusammen mit dem SOFTWAREPRODUKT, das mit einem separaten Endbenutzer-Lizenzvertrag wird Ihnen gemäß den Bedingungen dieser Lizenz lizenziert zugeordnet ist. Durch Installation, Kopieren, Herunterladen, Aufrufen oder sonstige Verwendung der SOFTWARE erklären Sie sich einverstanden sein den Bedingungen dieser EULA. Wenn Sie nicht auf die Bedingungen dieser EULA nicht einverstanden sind, nicht installieren oder verwenden Sie das SOFTWAREPRODUKT, man kann aber schicken Sie es an Ihren Händler für eine volle Rückerstattung.


SOFTWAREPRODUKTLIZENZ

Das SOFTWAREPRODUKT ist durch Urheberrechtsgesetze und internationale Copyright-Verträge sowie andere Gesetze zum geistigen Eigentum und Verträge geschützt. Das SOFTWAREPRODUKT wird lizenziert, nicht verkauft.

1. LIZENZGEWÄHRUNG. Dieser EULA gewährt Ihnen folgende Rechte:

Anwendungen Software. Sie sind berechtigt, zu nutzen, zugreifen, anzeigen, ausführen oder auf andere Weise mit (""RUN""), eine Kopie der SOFTWARE oder eine frühere Version für dasselbe Betriebssystem auf einem einzelnen Computer, Workstation, Terminal, Handheld-PC, Pager, ""Smart Phone"" oder anderen digitalen elektronischen Gerät (""COMPUTER"").

Storage / Netzwerke verwenden. Sie können auch speichern oder installieren Sie eine Kopie der SOFTWARE auf einer Speichervorrichtung, wie zB einem Netzwerk-Server, nur um die Software ausführen auf Ihren anderen Computern verwendet über ein internes Netzwerk, aber Sie müssen erwerben, die speziell eine Lizenz für jeden Computer, auf dem das SOFTWAREPRODUKT Run aus dem Speichergerät. Eine Lizenz für das SOFTWAREPRODUKT darf nicht geteilt oder gleichzeitig auf verschiedenen Computern verwendet.

License Pack. Wenn dieses Paket ist ein Quaralin License Pack, sind Sie berechtigt zusätzliche Kopien des Computer-Software Teil der SOFTWARE PRODUKT bis die Anzahl der Kopien die oben als angegeben ""Lizenzierte Kopien"".

Vorbehalt von Rechten. Alle nicht ausdrücklich eingeräumten Rechte sind vorbehalten Quaralin.

2. BESCHREIBUNG ANDERER RECHTE UND EINSCHRÄNKUNGEN.

Nicht zum Weiterverkauf bestimmte Software. Wenn das SOFTWAREPRODUKT ist mit ""Not for Resale"" oder ""NFR"", dann, ungeachtet anderer Abschnitte dieses EULAs, ist die Nutzung des SOFTWAREPRODUKTS beschränkt auf zur Demonstration, Test oder Testzwecke verwenden und Sie können nicht weiterverkaufen, oder anderweitig für einen Gegenwert, das SOFTWAREPRODUKT zu übertragen.

Einschränkungen beim Reverse Engineering, Dekompilierung und Disassemblierung. Sie können nicht zurückentwickeln, dekompilieren oder disassemblieren, außer und nur in dem Umfang, der ausdrücklich durch geltendes Recht ungeachtet dieser Einschränkung zulässig.

Trennung von Komponenten. Das SOFTWAREPRODUKT wird als einzelnes Produkt lizenziert. Seine Bestandteile dürfen nicht zur Verwendung auf mehr als einem Computer getrennt werden.

Marken. Dieses EULA gewährt Ihnen keinerlei Rechte in Verbindung mit einem Warenzeichen oder Dienstleistungsmarken von Quaralin.

Vermietung. Sie können nicht vermieten, verpachten oder verleihen dem SOFTWAREPRODUKT.

Support Services. Quaralin können Sie mit Dienstleistungen im Zusammenhang mit dem SOFTWAREPRODUKT (""Supportleistungen"") bereitzustellen. Die Supportleistungen durch die Quaralin Corporation Politiken und Programme in Quaralin bereitgestellten Materialien unterliegen. Jeder ergänzende Software-Code, der Ihnen als Teil der Support Services als Teil des SOFTWAREPRODUKTS und unterliegt den Bedingungen des EULAs. Im Hinblick auf technische Informationen, die Sie Quaralin als Teil der Support Services, Quaralin können solche Informationen für geschäftliche Zwecke, einschließlich Produktsupport und Entwicklung zu nutzen. Quaralin verpflichtet sich, solche technischen Informationen in einer Form, die Sie persönlich identifiziert.

Übertragung der Software. Die erste Lizenznehmer des SOFTWAREPRODUKTS kann eine einmalige endgültige Überführung des EULA und SOFTWAREPRODUKT nur direkt bei einem Endbenutzer. Diese Übertragung muss die gesamte SOFTWARE (einschließlich aller Komponenten, der Medien und gedruckten Materialien, aller Updates, dieses EULAs und gegebenenfalls dem Echtheitszertifikat). Eine solche Übertragung kann nicht im Wege der Sendung oder irgendeine andere indirekte Übertragung werden. Der Erwerber einer solchen einmaligen Übertragung muss sich verpflichten, die Bedingungen dieser EULA, darunter die Verpflichtung, keine weitere Übertragung dieses EULA und SOFTWAREPRODUKT nachzukommen.

Kündigung. Unbeschadet sonstiger Rechte kann Quaralin diesen Lizenzvertrag zu kündigen, wenn Sie mit den Bestimmungen und Bedingungen dieses EULAs verstoßen. In einem solchen Fall müssen Sie alle Kopien des Softwareprodukts und alle seine Komponenten zu vernichten.

3. Upgrades. Wenn das SOFTWAREPRODUKT als Update gekennzeichnet ist, müssen Sie die entsprechende Lizenz für ein Produkt von Quaralin als förderfähig für das Upgrade, um das SOFTWAREPRODUKT zu verwenden identifiziert verwenden. Ein SOFTWAREPRODUKT als Update bezeichnetes ersetzt und / oder ergänzt (und kann deaktivieren) das Produkt, das die Grundlage für Ihre Eignung für das Upgrade gebildet. Sie dürfen das resultierende aktualisierte Produkt nur in Übereinstimmung mit den Bestimmungen dieses EULAs verwenden. Wenn das SOFTWAREPRODUKT ein Upgrade einer Komponente eines Pakets von Softwareprogrammen, die Sie als einzelnes Produkt lizenziert, kann das SOFTWAREPRODUKT verwendet und nur als Teil dieses einheitlichen Produktpakets übertragen werden und dürfen nicht zur Verwendung auf mehr als getrennt werden einem Computer.

4. COPYRIGHT. Alle Titel und Urheberrechte an dem SOFTWAREPRODUKT (einschließlich, aber nicht beschränkt auf Bilder, Fotografien, Animationen, Video, Audio Musik, Text und ""Applets"" in dem SOFTWAREPRODUKT enthalten sind), den gedruckten Begleitmaterialien und jeder Kopie von das SOFTWAREPRODUKT von Quaralin oder deren Lieferanten. Alle Titel und Rechte am geistigen Eigentum in und an den Inhalten, die durch die Nutzung der SOFTWARE zugegriffen werden kann, ist das Eigentum der jeweiligen Besitzer und können durch anwendbare Urheberrechtsgesetze und andere Gesetze zum geistigen Eigentum und Abkommen geschützt werden. Dieses EULA gewährt Ihnen keine Rechte zur Nutzung solcher Inhalte. Wenn dieses Softwareprodukt Dokumentation enthält, die nur in elektronischer Form zur Verfügung gestellt, dürfen Sie eine Kopie dieser elektronischen Dokumentation. Sie sind nicht berechtigt die gedruckten Begleitmaterialien der SOFTWARE.

5. DUAL-Media Software. Sie dürfen die SOFTWARE in mehr als einem Speichermedium. Unabhängig von der Art oder Größe der erhaltenen Medien dürfen Sie nur ein Medium, die für Ihre einzigen Computer. Sie sind nicht berechtigt das andere Medium auf einem anderen Computer. Sie dürfen keine Darlehen, Leasing, oder anderweitig übertragen das andere Medium zu einem anderen Benutzer, ausgenommen als Teil einer dauerhaften Übertragung (wie oben beschrieben) des SOFTWAREPRODUKTS.

6. SICHERUNGSKOPIE. Nach der Installation einer Kopie des SOFTWAREPRODUKTS gemäß dieser EULA, können Sie das Original auf dem das SOFTWAREPRODUKT von Quaralin vorgesehen war ausschließlich für Sicherungs-oder Archivierungszwecke. Wenn die Original-Medien ist erforderlich, um das SOFTWAREPRODUKT auf dem COMPUTER verwenden, können Sie eine Kopie des SOFTWAREPRODUKTS nur für Sicherungs-oder Archivierungszwecke. Soweit nicht ausdrücklich in dieser EULA, können Sie nicht anders Kopien der SOFTWARE oder der gedruckten Begleitmaterialien der SOFTWARE.

7. US Government Restricted Rights. Alle SOFTWAREPRODUKT vorgesehen, um die US-Regierung aufgrund von Verhandlungen am oder nach dem 1. Dezember 1995 wird mit der kommerziellen Rechte und Einschränkungen erteilt an anderer Stelle beschrieben hier. Alle SOFTWAREPRODUKT vorgesehen, um die US-Regierung aufgrund von Verhandlungen vor dem 1. Dezember 1995 ausgestellt ist mit eingeschränkten Rechten versehen wie in FAR, 48 CFR vorgesehen 52.227-14 (Juni 1987) oder FAR, 48 C.F.R. 252.227-7013 (Oktober 1998) als zutreffend.

8. EXPORTBESCHRÄNKUNGEN. Sie sind damit einverstanden, dass Sie nicht exportieren oder re-exportieren, das SOFTWAREPRODUKT, einen Teil davon, oder bei einem Verfahren oder eine Dienstleistung, die das direkte Produkt der SOFTWAREPRODUKT wird (der vorstehenden gemeinsam bezeichnet als ""Restricted Component""), in jedes Land , Personen oder Unternehmen unterliegen der US-Exportbeschränkungen. Sie ausdrücklich zustimmen zu exportieren oder zu re-exportieren, einer der Restricted Komponenten (I), jedes Land, auf die die USA ein Embargo oder die Ausfuhr von Waren oder Dienstleistungen, die derzeit auch eingeschränkt, aber nicht unbedingt nach Kuba, Iran beschränkt, Irak, Libyen, Nordkorea, Sudan und Syrien, oder an einen Staatsangehörigen eines solchen Landes, wo sie sich befinden, die zu übertragen oder zu befördern, Restricted Komponenten wieder zu solchen Land beabsichtigt, (ii) für jede natürliche oder juristische Person, die Sie kennen, oder haben Grund zu wissen, wird die eingeschränkte Komponenten in der Konzeption, Entwicklung zu nutzen, oder die Herstellung von nuklearen, chemischen oder biologischen Waffen, pr (iii) für jede natürliche oder juristische Person von der Teilnahme an US-Exportgeschäften durch eine Bundesbehörde verboten hat Die US-Regierung. Sie garantieren, dass weder die BXA noch irgendeine andere US-Bundesbehörden ausgesetzt hat, widerrufen oder verweigert Ihr Export Privilegien.

Verschiedenes

Wenn Sie dieses SOFTWAREPRODUKT erworben in den Vereinigten Staaten ist dieses EULA unterliegt den Gesetzen des Staates Florida. Sie bestätigen, dass Gerichtsstand für alle Streitigkeiten aus diesem Streit in der Staatsgerichten von Pinellas County, Florida oder der US District Court für den District of Middle Florida, Tampa Division gehört zu werden.

Sollten Sie noch Fragen zu diesem EULA, oder wenn Sie Wunsch Quaralin aus irgendeinem Grund an, schreiben Sie bitte an Quaralin Corporation, 500 Main Street, Block A, Lakeside, Florida 30000 oder schicken Sie eine Mail an sales@quaralin.example.


GARANTIE

GARANTIE FÜR Softwareprodukte in den Vereinigten Staaten erworben. Quaralin garantiert, dass (a) das SOFTWAREPRODUKT im wesentlichen durchführen wird in Übereinstimmung mit den schriftlichen Begleitmaterialien für einen Zeitraum von neunzig (90) Tagen ab dem Datum oder dem Eingang, und (b) Support Services von Quaralin zur Verfügung gestellt wird im wesentlichen wie beschrieben in anwendbaren schriftlichen Materialien, die Sie von Quaralin und Quaralin Support-Ingenieure werden uns um jedes Problem zu lösen Probleme machen. Einige Staaten und Gerichtsbarkeiten erlauben keine Beschränkungen auf Dauer einer stillschweigenden Garantie, so dass die obige Einschränkung möglicherweise nicht auf Sie zutreffen. Soweit durch das anwendbare Recht erlaubt, stillschweigenden Gewährleistungen bezüglich der Software, soweit vorhanden, sind auf neunzig (90) Tage beschränkt.

KUNDEN. Quaralin und seinen Lieferanten die gesamte Haftung und Ihr ausschließliches Rechtsmittel beläuft sich auf Quaralin eigenem Ermessen entweder (a) des Preises zurück bezahlt, wenn überhaupt, oder (b) Reparatur oder Ersatz des SOFTWAREPRODUKTS, die nicht den Quaralin's Limited Warranty und es ist, Quaralin mit einer Kopie Ihrer Quittung zurückgegeben. Diese Garantie ist nichtig, wenn der Ausfall der SOFTWARE auf einen Unfall, Missbrauch oder fehlerhafte Anwendung zurückzuführen ist. Jede Ersetzung SOFTWAREPRODUKT wird für den Rest der ursprünglichen Garantiefrist oder für dreißig gerechtfertigt (30) Tage, je nachdem welcher Zeitraum länger ist. Außerhalb der Vereinigten Staaten sind weder diese Mittel noch deren Betreuung durch Quaralin angeboten ohne Kaufbeleg von einem autorisierten internationalen Quelle verfügbar.


KEINE WEITEREN GARANTIEN. Bis zur äußersten Grenze des rechtlich QUARALIN UND IHRE LIEFERANTEN Zulässigkeit weisen alle anderen Gewährleistungsansprüche und, WEDER AUSDRÜCKLICH NOCH EINSCHLIESSLICH, ABER NICHT AUSSCHLIESSLICH, GARANTIEN DER MERCHANABILITY, EIGNUNG FÜR EINEN BESTIMMTEN ZWECK UND NICHTVERLETZUNG, IN BEZUG AUF DIE SOFTWARE und die Bereitstellung ODER NICHT SUPPORTLEISTUNGEN privide. DIESE GARANTIE GIBT IHNEN SPEZIELLE RECHTE. Ihnen könnten andere, DIE VON STAAT / ZUSTEHEN zu Staat / Rechtsordnung.

HAFTUNGSBESCHRÄNKUNG. Bis zur äußersten Grenze des rechtlich Zulässigkeit, IN KEINEM FALL QUARALIN bzw. dessen Zulieferer die Haftung aus für besondere, zufällige INDIREKTE ODER SCHÄDEN (EINSCHLIESSLICH, SCHÄDEN DURCH UNTERNEHMENSGEWINNE, BETRIEBSUNTERBRECHUNG, VERLUST VON DATEN ODER ANDERE PERCUNIARY VERLUST) AUS DER NUTZUNG ODER NICHT AUF DIE SOFTWARE oder die Erbringung von ODER NICHT VERWENDUNG VON SUPPORT DIENSTLEISTUNGEN, AUCH WENN DER QUARALIN Möglichkeit solcher Schäden hingewiesen wurden. IN JEDEM FALL WIRD QUARALIN DIE GESAMTE HAFTUNG aufgrund einer Bestimmung DIESER EULA der höchsten tatsächlich von IHNEN FÜR DIE SOFTWARE PRODUKT BEZAHLT eingeschränkt oder US $ 5,00, vorausgesetzt jedoch, wenn Sie in ein QUARALIN SUPPORTLEISTUNGEN Vereinbarung zugestimmt haben, QUARALIN'S GESAMTE Haftung für SUPPORTLEISTUNGEN durch die Angabe DIESER VEREINBARUNG. EINIGE STAATEN UND Gerichtsbarkeiten nicht zulässig AUSSCHLUSS ODER HAFTUNGSBESCHRÄNKUNG KANN die obige Beschränkung nicht FÜR SIE.";
		/// <summary>
		/// English text. Worked example of the verbatim escaping: the source sequence ""EULA""
		/// becomes the six characters "EULA" including both quote marks, and ""smart phone,"" keeps
		/// its comma inside the quotes. Whitespace inside the literal is part of the value. Some
		/// lines end in a trailing space, for example after ("COMPUTER")., and some sentences are
		/// followed by two spaces. An editor or formatter that trims trailing whitespace or
		/// collapses spaces would therefore change this constant silently. The value ends right
		/// after the final sentence, with no line break before the closing quote.
		/// </summary>
		public const string EULA_EN = @"QUARALIN TRANSCENDENT
LICENSES: 1

END-USER LICENSE AGREEMENT FOR QUARALIN SOFTWARE

IMPORTANT - READ CAREFULLY: This Quaralin End-User License Agreement (""EULA"") is a legal agreement between you (either an individual or a single entity) and Quaralin Corporation for the Quaralin software product identified above, which includes computer software and may include associated media, printed materials, and ""online"" or electronic documentation (""SOFTWARE PRODUCT""). The SOFTWARE PRODUCT also includes any updates and supplements to the original SOFTWARE PRODUCT provided to you by Quaralin. Any software provided along with the SOFTWARE PRODUCT that is associated with a separate end-user license agreement is licensed to you under the terms of that license agreement. By installing, copying, downloading, accessing or otherwise using the SOFTWARE PRODUCT, you agree to be bound be the terms of this EULA. If you do not agree to the terms of this EULA, do not install or use the SOFTWARE PRODUCT; you may, however, return it to your place of purchase for a full refund.

SOFTWARE PRODUCT LICENSE

The SOFTWARE PRODUCT is protected by copyright laws and international copyright treaties, as well as other intellectual property laws and treaties. The SOFTWARE PRODUCT is licensed, not sold.

1. GRANT OF LICENSE. This EULA grants you the following rights:

Applications Software. You may install, use, access, display, run, or otherwise interact with (""RUN"") one copy of the SOFTWARE PRODUCT, or any prior version for the same operating system, on a single computer, workstation, terminal, handheld PC, pager, ""smart phone,"" or other digital electronic device (""COMPUTER""). 

Storage/Network Use. You may also store or install a copy of the SOFTWARE PRODUCT on a storage device, such as a network server, used only to RUN the SOFTWARE PRODUCT on your other COMPUTERS over an internal network; however, you must acquire and dedicate a license for each separate COMPUTER on which the SOFTWARE PRODUCT is RUN from the storage device. A license for the SOFTWARE PRODUCT may not be shared or used concurrently on different COMPUTERS.

License Pack. If this package is a Quaralin License Pack, you may RUN additional copies of the computer software portion of the SOFTWARE PRODUCT up to the number of copies specified above as ""Licensed Copies."" 

Reservation of Rights. All rights not expressly granted are reserved by Quaralin.

2. DESCRIPTION OF OTHER RIGHTS AND LIMITATIONS.

Not for Resale Software. If the SOFTWARE PRODUCT is labeled ""Not For Resale"" or ""NFR,"" then, notwithstanding other sections of this EULA, your use of the SOFTWARE PRODUCT is limited to use for demonstration, test, or evaluation purposes and you may not resell, or otherwise transfer for value, the SOFTWARE PRODUCT.

Limitations on Reverse Engineering, Decompilation, and Disassembly. You may not reverse engineer, decompile, or disassemble the SOFTWARE PRODUCT, except and only to the extent that such activity is expressly permitted by applicable law notwithstanding this limitation.

Separation of Components. The SOFTWARE PRODUCT is licensed as a single product. Its component parts may not be separated for use on more than one COMPUTER.

Trademarks. This EULA does not grant you any rights in connection with any trademarks or service marks of Quaralin.

Rental. You may not rent, lease, or lend the SOFTWARE PRODUCT.

Support Services. Quaralin may provide you with support services related to the SOFTWARE PRODUCT (""Support Services""). Use of Support Services is governed by the Quaralin Corporation policies and programs in Quaralin-provided materials. Any supplemental software code provided to you as part of the Support Services shall be considered part of the SOFTWARE PRODUCT and subject to the terms and conditions of the EULA. With respect to technical information you provide to Quaralin as part of the Support Services, Quaralin may use such information for its business purposes, including for product support and development. Quaralin will not utilize such technical information in a form that personally identifies you.

Software Transfer. The initial licensee of the SOFTWARE PRODUCT may make a one-time permanent transfer of the EULA and SOFTWARE PRODUCT only directly to an end user. This transfer must include all of the SOFTWARE PRODUCT (including all component parts, the media and printed materials, any upgrades, this EULA, and if applicable, the Certificate of Authenticity). Such transfer may not be by way of consignment or any other indirect transfer. The transferee of such one-time transfer must agree to comply with the terms of this EULA, including the obligation not to further transfer this EULA and SOFTWARE PRODUCT.

Termination. Without prejudice to any other rights, Quaralin may terminate this EULA if you fail to comply with the terms and conditions of this EULA. In such event, you must destroy all copies of the SOFTWARE PRODUCT and all of its component parts.

3. UPGRADES. If the SOFTWARE PRODUCT is labeled as an upgrade, you must be properly licensed to use a product identified by Quaralin as being eligible for the upgrade in order to use the SOFTWARE PRODUCT. A SOFTWARE PRODUCT labeled as an upgrade replaces and/or supplements (and may disable) the product that formed the basis for your eligibility for the upgrade. You may use the resulting upgraded product only in accordance with the terms of this EULA. If the SOFTWARE PRODUCT is an upgrade of a component of a package of software programs that you licensed as a single product, the SOFTWARE PRODUCT may be used and transferred only as part of that single product package and may not be separated for use on more than one COMPUTER.

4. COPYRIGHT. All title and copyrights in and to the SOFTWARE PRODUCT (including but not limited to any images, photographs, animations, video, audio music, text, and ""applets"" incorporated into the SOFTWARE PRODUCT), the accompanying printed materials, and any copies of the SOFTWARE PRODUCT are owned by Quaralin or its suppliers. All title and intellectual property rights in and to the content which may be accessed through use of the SOFTWARE PRODUCT is the property of the respective content owner and may be protected by applicable copyright or other intellectual property laws and treaties. This EULA grants you no rights to use such content. If this SOFTWARE PRODUCT contains documentation which is provided only in electronic form, you may print one copy of such electronic documentation. You may not copy the printed materials accompanying the SOFTWARE PRODUCT.

5. DUAL-MEDIA SOFTWARE. You may receive the SOFTWARE PRODUCT in more than one medium. Regardless of the type or size of medium you receive, you may use only one medium that is appropriate for your single COMPUTER. You may not RUN the other medium on another COMPUTER. You may not loan, lease, or otherwise transfer the other medium to another user, except as part of the permanent transfer (as provided above) of the SOFTWARE PRODUCT.

6. BACKUP COPY. After installation of one copy of the SOFTWARE PRODUCT pursuant to this EULA, you may keep the original media on which the SOFTWARE PRODUCT was provided by Quaralin solely for backup or archival purposes. If the original media is required to use the SOFTWARE PRODUCT on the COMPUTER, you may make one copy of the SOFTWARE PRODUCT solely for backup or archival purposes. Except as expressly provided in this EULA, you may not otherwise make copies of the SOFTWARE PRODUCT or the printed materials accompanying the SOFTWARE PRODUCT.

7. U.S. GOVERNMENT RESTRICTED RIGHTS. All SOFTWARE PRODUCT provided to the U.S. Government pursuant to solicitations issued on or after December 1, 1995 is provided with the commercial rights and restrictions described elsewhere herein. All SOFTWARE PRODUCT provided to the U.S. Government pursuant to solicitations issued prior to December 1, 1995 is provided with RESTRICTED RIGHTS as provided for in FAR, 48 C.F.R. 52.227-14 (JUNE 1987) or FAR, 48 C.F.R. 252.227-7013 (OCTOBER 1998) as applicable.

8. EXPORT RESTRICTIONS. You agree that you will not export or re-export the SOFTWARE PRODUCT, any part thereof, or any process or service that is the direct product of the SOFTWARE PRODUCT (the foregoing collectively referred to as the ""Restricted Component""), to any country, person, or entity subject to U.S. export restrictions. You specifically agree not to export or re-export any of the Restricted Components (i) to any country to which the U.S. has embargoed or restricted the export of goods or services, which currently include, but are not necessarily limited to Cuba, Iran, Iraq, Libya, North Korea, Sudan, and Syria, or to any national of any such country, wherever located, who intends to transmit or transport the Restricted Components back to such country; (ii) to any person or entity who you know or have reason to know will utilize the Restricted Components in the design, development, or production of nuclear, chemical, or biological weapons; pr (iii) to any person or entity who has been prohibited from participating in U.S. export transactions by any federal agency of the U.S. government. You warrant and represent that neither the BXA nor any other U.S. federal agency has suspended, revoked, or denied your export privileges.

Miscellaneous

If you acquired this SOFTWARE PRODUCT in the United States, this EULA is governed by the laws of the State of Florida.  You agree that venue for any dispute arising out of this dispute be heard in the State Courts of Pinellas County, Florida or the U.S. District Court for the Middle District of Florida, Tampa Division.

Should you have any questions concerning this EULA, or if you desire to contact Quaralin for any reason, please write to Quaralin Corporation, 500 Main Street, Unit A, Lakeside, Florida 30000 or send email to sales@quaralin.example.

LIMITED WARRANTY

LIMITED WARRANTY FOR SOFTWARE PRODUCTS ACQUIRED IN THE UNITED STATES. Quaralin warrants that (a) the SOFTWARE PRODUCT will perform substantially in accordance with the accompanying written materials for a period of ninety (90) days from the date or receipt, and (b) any Support Services provided by Quaralin shall be substantially as described in applicable written materials provided to you by Quaralin, and Quaralin support engineers will make commercially reasonable efforts to solve any problem issues. Some states and jurisdictions do not allow limitations on duration of an implied warranty, so the above limitation may not apply to you. To the extent allowed by applicable law, implied warranties on the SOFTWARE PRODUCT, if any, are limited to ninety (90) days.

CUSTOMER REMEDIES. Quaralin's and its suppliers' entire liability and your exclusive remedy shall be, at Quaralin's option, either (a) return of the price paid, if any, or (b) repair or replacement of the SOFTWARE PRODUCT that does not meet Quaralin's Limited Warranty and which is returned to Quaralin with a copy of your receipt. This Limited Warranty is void if failure of the SOFTWARE PRODUCT has resulted from accident, abuse, or misapplication. Any replacement SOFTWARE PRODUCT will be warranted for the remainder of the original warranty period or thirty (30) days, whichever is longer. Outside the United States, neither these remedies nor any product support services offered by Quaralin are available without proof of purchase from an authorized international source.

NO OTHER WARRANTIES. TO THE MAXIMUM EXTENT PERMITTED BY APPLICABLE LAW, QUARALIN AND ITS SUPPLIERS DISCLAIM ALL OTHER WARRANTIES AND CONDITIONS, EITHER EXPRESS OR IMPLIED, INCLUDING, BUT NOT LIMITED TO, IMPLIED WARRANTIES OF MERCHANABILITY, FITNESS FOR A PARTICULAR PURPOSE, TITLE, AND NON-INFRINGEMENT, WITH REGARD TO THE SOFTWARE PRODUCT, AND THE PROVISION OF OR FAILURE TO PROVIDE SUPPORT SERVICES. THIS LIMITED WARRANTY GIVES YOU SPECIFIC LEGAL RIGHTS.  YOU MAY HAVE OTHERS WHICH VARY FROM STATE/JURISDICTION TO STATE/JURISDICTION.

LIMITATION OF LIABILITY. TO THE MAXIMUM EXTENT PERMITTED BY APPLICABLE LAW, IN NO EVENT SHALL QUARALIN OR ITS SUPPLIERS BE LIABLE FOR ANY SPECIAL, INCIDENTAL, INDIRECT, OR CONSEQUENTIAL DAMAGES WHATSOEVER (INCLUDING WITHOUT LIMITATION, DAMAGES FOR LOSS OF BUSINESS PROFITS, BUSINESS INTERRUPTION, LOSS OF BUSINESS INFORMATION, OR ANY OTHER PERCUNIARY LOSS) ARISING OUT OF THE USE OF OR INABILITY TO USE THE SOFTWARE PRODUCT OR THE PROVISION OF OR FAILURE TO PROVIDE SUPPORT SERVICES, EVEN IF QUARALIN HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH DAMAGES. IN ANY CASE, QUARALIN'S ENTIRE LIABILITY UNDER ANY PROVISION OF THIS EULA SHALL BE LIMITED TO THE GREATER OF THE AMOUNT ACTUALLY PAID BY YOU FOR THE SOFTWARE PRODUCT OR U.S.$5.00; PROVIDED, HOWEVER, IF YOU HAVE ENTERED INTO A QUARALIN SUPPORT SERVICES AGREEMENT, QUARALIN'S ENTIRE LIABILITY REGARDING SUPPORT SERVICES SHALL BE GOVERNED BY THE TERMS OF THAT AGREEMENT. BECAUSE SOME STATES AND JURISDICTIONS DO NOT ALLOW THE EXCLUSION OR LIMITATION OF LIABILITY, THE ABOVE LIMITATION MAY NOT APPLY TO YOU.";
		/// <summary>
		/// Spanish text with accented vowels, ñ and ¿-free plain punctuation. Paragraph spacing is
		/// whatever the source holds. After the opening paragraph there are two empty lines rather
		/// than one, so the value has three consecutive line breaks at that point, while most later
		/// paragraphs are separated by a single empty line. Code that splits the value on blank
		/// lines gets one empty segment at each place where two empty lines appear. Only the ASCII
		/// double quote needs doubling in this literal.
		/// </summary>
		public const string EULA_ES = @"QUARALIN TRASCENDENTE
LICENCIAS: 1

USUARIO FINAL DE CONTRATO DE LICENCIA DE SOFTWARE DE QUARALIN

IMPORTANTE - LEER CUIDADOSAMENTE: Este Quaralin Licencia de Usuario Final (""CLUF"") es un acuerdo legal entre usted (sea persona física o jurídica) y la Corporación Quaralin para el producto de software identificado arriba Quaralin, que incluye software y puede incluir los medios asociados, materiales impresos, y ""en línea"" o documentación electrónica (""PRODUCTO DE SOFTWARE""). El PRODUCTO DE SOFTWARE también incluye todas las actualizaciones y adiciones al producto de software original proporcionado por Quaralin. Cualquier software que se proporciona junto con el PRODUCTO DE SOFTWARE que se asocia a un acuerdo separado de licencia para usuarios con licencia para que en los términos de ese acuerdo de licencia. Al instalar, copiar, descargar, acceder o utilizar el PRODUCTO DE SOFTWARE, usted acepta que quedará vinculado ser los términos de este EULA. Si no está de acuerdo con los términos de este CLUF, no instale ni use el PRODUCTO DE SOFTWARE, usted puede, sin embargo, regresar a su lugar de compra para un reembolso completo.


LICENCIA DE SOFTWARE DE PRODUCTOS

El PRODUCTO DE SOFTWARE está protegido por leyes de copyright y tratados internacionales de derechos de autor, así como otras leyes de propiedad intelectual y los tratados. El PRODUCTO DE SOFTWARE es licenciado, no vendido.

1. CONCESIÓN DE LICENCIA. Este CLUF le otorga los siguientes derechos:

Las aplicaciones de software. Usted puede instalar, usar, acceder, mostrar, ejecutar o de otra manera interactuar (""Ejecutar"") una copia del PRODUCTO DE SOFTWARE, o cualquier versión anterior para el mismo sistema operativo, en un único equipo, estación de trabajo, terminal, PC de mano, buscapersonas, ""teléfono inteligente"" u otro dispositivo electrónico digital (""Equipo"").

Almacenamiento y uso en red. Usted puede también almacenar o instalar una copia del PRODUCTO DE SOFTWARE en un dispositivo de almacenamiento, como un servidor de red, utilizada sólo para ejecutar el PRODUCTO DE SOFTWARE en sus otros ordenadores a través de una red interna, sin embargo, deberá adquirir y dedicar una licencia para cada equipo independiente en el que el PRODUCTO DE SOFTWARE se ejecuta desde el dispositivo de almacenamiento. Una licencia para el PRODUCTO DE SOFTWARE no podrá compartir ni usar simultáneamente en diferentes equipos.

Paquete de licencias. Si este paquete es un paquete de licencias Quaralin, es posible que RUN copias adicionales de la parte de software del PRODUCTO DE SOFTWARE, hasta el número de copias especificado anteriormente como ""copias con licencia.""

Reserva de Derechos. Todos los derechos no expresamente concedidos quedan reservados a Quaralin.

2. DESCRIPCIÓN DE OTROS DERECHOS Y LIMITACIONES.

No para reventa de software. Si el PRODUCTO DE SOFTWARE se encuentra marcado ""No para reventa"" o ""NPR"", entonces, a pesar de otras secciones de este CLUF, el uso del PRODUCTO DE SOFTWARE está limitada al uso de demostración, prueba, o con fines de evaluación y usted no puede revender, o transferir a título oneroso, el PRODUCTO DE SOFTWARE.

Limitaciones en ingeniería inversa, descompilación y desensamblaje. Usted no puede realizar ingeniería inversa, descompilar o desensamblar el PRODUCTO DE SOFTWARE, excepto y únicamente en la medida en que dicha actividad esté expresamente permitida por la ley aplicable, no obstante esta limitación.

Separación de componentes. El PRODUCTO DE SOFTWARE es licenciado como un solo producto. Sus partes componentes no pueden ser separados para su uso en más de un EQUIPO.

Marcas. Este CLUF no le concede ningún derecho en relación con cualquier marca o marcas de servicio de Quaralin.

Alquiler. Usted no puede alquilar, arrendar o prestar el PRODUCTO DE SOFTWARE.

Los servicios de apoyo. Quaralin puede proporcionarle servicios de apoyo relacionados con el PRODUCTO DE SOFTWARE (""Servicios de Soporte""). El uso de servicios de apoyo se rige por las políticas Quaralin Corporation y programas en Quaralin materiales proporcionados. Cualquier código de software complementario que se proporcione como parte de los Servicios de soporte será considerado parte del PRODUCTO DE SOFTWARE y estará sujeto a los términos y condiciones del CLUF. Con respecto a la información técnica que usted proporcione a Quaralin como parte de los Servicios de Soporte, Quaralin puede utilizar dicha información para fines comerciales, incluso para soporte y desarrollo de productos. Quaralin no utilizará esa información técnica de una forma que le identifique personalmente.

Transferencia del software. El titular de la licencia inicial del PRODUCTO DE SOFTWARE podrá hacer una transferencia permanente de una sola vez del CLUF y PRODUCTO DE SOFTWARE sólo directamente a un usuario final. Esta transferencia debe incluir todo el PRODUCTO DE SOFTWARE (incluyendo todas las piezas, los medios de comunicación y materiales impresos, cualquier actualización, este CLUF y, si procede, el certificado de autenticidad). Dicho traslado no puede ser a través de procedencia o de cualquier otra transferencia indirecta. El cesionario de la transferencia de una sola vez se comprometen a cumplir con los términos de este Acuerdo, incluida la obligación de no transferir más de este PRODUCTO DE SOFTWARE y EULA.

Terminación. Sin perjuicio de cualquier otro derecho, Quaralin puede terminar este CLUF si usted no cumple con los términos y condiciones de este EULA. En tal caso, deberá destruir todas las copias del PRODUCTO DE SOFTWARE y todos sus componentes.

3. ACTUALIZACIONES. Si el PRODUCTO DE SOFTWARE está marcado como actualización, debe tener la licencia para usar un producto identificado por Quaralin como elegible para la actualización para poder usar el PRODUCTO DE SOFTWARE. UN PRODUCTO DE SOFTWARE marcado como actualización reemplaza o complementa (y puede desactivar) el producto que sirvió de base para su elegibilidad para la actualización. Usted puede utilizar el producto actualizado resultante sólo de acuerdo con los términos de este EULA. Si el PRODUCTO DE SOFTWARE es una actualización de un componente de un paquete de programas de software que ha obtenido licencia como un único producto, el PRODUCTO DE SOFTWARE puede usarse y transferirse sólo como parte del paquete de producto y no pueden ser separados para su uso en más de un equipo o PC.

4. DERECHOS DE AUTOR. Todos los títulos y derechos de autor en y para el PRODUCTO DE SOFTWARE (incluyendo pero no limitado a, imágenes, fotografías, animaciones, vídeo, audio, texto y ""applets"" incorporados en el PRODUCTO DE SOFTWARE), los materiales impresos adjuntos y cualquier copia de PRODUCTO DE SOFTWARE son propiedad de Quaralin o sus proveedores. Todos los títulos y derechos de propiedad intelectual y el contenido que se puede acceder a través del uso del PRODUCTO DE SOFTWARE es propiedad del respectivo propietario del contenido y pueden estar protegidos por derechos de autor u otros derechos de propiedad intelectual y los tratados. Este EULA no le otorga derechos de uso de dichos contenidos. Si este PRODUCTO DE SOFTWARE contiene documentación que se proporciona únicamente en forma electrónica, puede imprimir una copia de dicha documentación electrónica. Usted no puede copiar los materiales impresos que acompañan al PRODUCTO DE SOFTWARE.

5. DOBLE MEDIA DE SOFTWARE. Es posible que reciba el PRODUCTO DE SOFTWARE en más de un medio. Sin importar el tipo o tamaño del medio que reciba, sólo podrá utilizar un medio que sea apropiado para su único equipo. No se puede correr el otro medio en otro equipo. Usted no puede prestar, arrendar, o transferir el otro medio a otro usuario, excepto como parte de la transferencia permanente (como se indica más arriba) del PRODUCTO DE SOFTWARE.

6. COPIA DE SEGURIDAD. Después de la instalación de una copia del PRODUCTO DE SOFTWARE en virtud del presente Acuerdo, Usted puede mantener a los medios de comunicación original en el que el PRODUCTO DE SOFTWARE fue proporcionada por Quaralin únicamente con fines de copia de seguridad o de archivo. Si el medio original es necesario para utilizar el PRODUCTO DE SOFTWARE en el equipo, puede hacer una copia del PRODUCTO DE SOFTWARE únicamente como copia de seguridad o con fines de archivo. Con excepción de lo expresamente previsto en este Acuerdo, usted no puede hacer copias del PRODUCTO DE SOFTWARE o de los materiales impresos que acompañan al PRODUCTO DE SOFTWARE.

7. EE.UU. DERECHOS RESTRINGIDOS DEL GOBIERNO. Todos PRODUCTO DE SOFTWARE suministrado al Gobierno de los EE.UU. de acuerdo a solicitudes realizadas a partir del 01 de diciembre 1995 está provisto de los derechos comerciales y las restricciones descritas en este documento. Todos PRODUCTO DE SOFTWARE suministrado al Gobierno de EE.UU. en respuesta a solicitudes expedidas con anterioridad al 1 de diciembre de 1995 se proporcionan con DERECHOS RESTRINGIDOS conforme a lo dispuesto en FAR, 48 CFR 52.227-14 (junio 1987) o FAR, 48 C.F.R. 252.227-7013 (octubre 1998) según el caso.

8. RESTRICCIONES A LA EXPORTACIÓN. Usted se compromete a no exportar o reexportar el PRODUCTO DE SOFTWARE, parte de ella, o con cualquier proceso o servicio que es el producto directo del PRODUCTO DE SOFTWARE (la anterior a que se refiere colectivamente como el ""Componente restringidos""), a cualquier país , persona o entidad sujeta a restricciones de exportación de EE.UU.. Que específicamente se compromete a no exportar o reexportar ninguno de los Componentes Restringidos (i) a cualquier país al que los EE.UU. haya embargado o restringido la exportación de bienes o servicios, que actualmente incluyen, pero no se limitan necesariamente a Cuba, Irán, Irak, Libia, Corea del Norte, Sudán y Siria, oa cualquier ciudadano de cualquier país como, dondequiera que se encuentren, que tiene la intención de transmitir o transportar los Componentes restringidos de nuevo a ese país, (ii) a cualquier persona o entidad que usted sabe o tienen motivos para conocer la voluntad de utilizar los Componentes restringidos en el diseño, desarrollo o producción de armas nucleares, químicas o biológicas; pr (iii) a cualquier persona o entidad que se ha prohibido participar en transacciones de exportación de EE.UU. por cualquier agencia federal de el gobierno de EE.UU.. Usted manifiesta y garantiza que ni la BXA ni ninguna otra agencia federal de EE.UU. ha suspendido, revocado o denegado sus privilegios de exportación.

Varios

Si ha adquirido este PRODUCTO DE SOFTWARE en los Estados Unidos, este Acuerdo se rige por las leyes del Estado de la Florida. Usted acepta que cualquier disputa que surja de esta diferencia se escucha en los tribunales estatales del condado de Pinellas, la Florida o el Tribunal de Distrito de EE.UU. para el Distrito Medio de Florida, División de Tampa.

Si tiene alguna pregunta relacionada con este CLUF, o si desea ponerse en contacto Quaralin por cualquier razón, por favor escriba a Quaralin Corporation, 500 Main Street, una unidad, en Lakeside, Florida 30000 o envíe un correo a sales@quaralin.example.


GARANTÍA LIMITADA

GARANTÍA LIMITADA DE LOS PRODUCTOS DE SOFTWARE ADQUIRIDO EN LOS ESTADOS UNIDOS. Quaralin garantiza que (a) el PRODUCTO DE SOFTWARE funcionará sustancialmente de acuerdo con los materiales escritos acompañantes por un período de noventa (90) días a partir de la fecha de recepción, y (b) los servicios de asistencia proporcionados por Quaralin será sustancialmente como se describe en aplicables materiales por escrito a usted por Quaralin, y los ingenieros de Quaralin apoyo hará esfuerzos comercialmente razonables para resolver cualquier problema. Algunos estados y jurisdicciones no permiten limitaciones sobre la duración de una garantía implícita, por lo que la limitación anterior puede no aplicarse a usted. Hasta el punto permitido por la legislación aplicable, las garantías implícitas en el PRODUCTO DE SOFTWARE, en su caso, se limitan a noventa (90) días.

RECURSOS DEL CLIENTE. Quaralin y responsabilidad de sus proveedores y la compensación exclusivo será, a opción de Quaralin, ya sea (a) la devolución del precio pagado, en su caso, o (b) la reparación o sustitución del PRODUCTO DE SOFTWARE que no cumple limitada Quaralin de Garantía y que sea devuelto a Quaralin con una copia de su recibo. Esta Garantía Limitada es nula si el fallo del PRODUCTO DE SOFTWARE es el resultado de un accidente, abuso o uso indebido. Cualquier sustitución de PRODUCTO DE SOFTWARE, se garantizará por el resto del período de garantía original o por treinta (30) días, lo que es más largo. Fuera de los Estados Unidos, ni los recursos ni los servicios de soporte de productos ofrecidos por Quaralin están disponibles sin comprobante de compra de una fuente internacional autorizada.


NINGUNA OTRA GARANTÍA. AL MÁXIMO PERMITIDO POR LA LEY APLICABLE QUARALIN, Y SUS PROVEEDORES RECHAZAN TODAS LAS GARANTÍAS Y CONDICIONES, YA SEA EXPRESA O IMPLÍCITA, INCLUYENDO, PERO NO LIMITADO A, LAS GARANTÍAS DE MERCHANABILITY, IDONEIDAD PARA UN PROPÓSITO PARTICULAR, TÍTULO Y NO INFRACCIÓN, CON RESPECTO AL PRODUCTO DE SOFTWARE, Y EL SUMINISTRO O FALTA DE SERVICIOS DE APOYO privide. ESTA GARANTÍA LE OTORGA DERECHOS LEGALES. USTED PUEDE TENER OTROS QUE PUEDEN VARIAR DE ESTADO O JURISDICCIÓN DE ESTADO / COMPETENCIA.

LIMITACIÓN DE RESPONSABILIDAD. AL MÁXIMO PERMITIDO POR LA LEY, EN NINGÚN CASO QUARALIN O SUS PROVEEDORES SERÁN RESPONSABLES POR CUALQUIER DAÑO ESPECIAL, INCIDENTAL, INDIRECTOS O EMERGENTES (INCLUYENDO, SIN LIMITACIONES, DAÑOS POR PÉRDIDA DE BENEFICIOS, INTERRUPCIÓN DE NEGOCIO, PÉRDIDA DE INFORMACIÓN COMERCIAL , O CUALQUIER OTRA PÉRDIDA PERCUNIARY) DERIVADOS DEL USO O INCAPACIDAD DE USAR EL PRODUCTO DE SOFTWARE O EL SUMINISTRO O FALTA DE SUMINISTRO DE SERVICIOS DE APOYO, AUN CUANDO QUARALIN HA SIDO INFORMADO DE LA POSIBILIDAD DE TALES DAÑOS. EN CUALQUIER CASO, LA RESPONSABILIDAD TOTAL QUARALIN DE CONFORMIDAD CON LAS DISPOSICIONES DE ESTE ACUERDO SE LIMITA A LA MAYOR CANTIDAD PAGADA POR EL PRODUCTO DE SOFTWARE O EE.UU. 5,00 dólares, a condición, sin embargo, si han llegado a un APOYO QUARALIN CONTRATO DE SERVICIOS, QUARALIN'S TODA LA RESPONSABILIDAD SOBRE LOS SERVICIOS DE APOYO SE RIGEN POR LOS TÉRMINOS DE DICHO ACUERDO. DEBIDO A QUE ALGUNOS ESTADOS Y JURISDICCIONES NO PERMITEN LA EXCLUSIÓN O LIMITACIÓN DE RESPONSABILIDAD, PODRÍA NO SER APLICABLE AL USUARIO.";
		/// <summary>
		/// French text. It uses both doubled ASCII quotes, which the verbatim literal turns into
		/// single quote characters, and guillemets « », which pass through unchanged because they
		/// are not the ASCII quote. Apostrophes, as in d'utilisation, also need no escaping, since
		/// a verbatim literal ends only at an undoubled ASCII double quote. Replacing a guillemet
		/// with an ASCII quote while editing would end the literal early unless the quote is
		/// doubled.
		/// </summary>
		public const string EULA_FR = @"QUARALIN TRANSCENDENT
LICENCES: 1

CONTRAT DE LICENCE UTILISATEUR FINAL POUR LOGICIEL QUARALIN

IMPORTANT - À LIRE ATTENTIVEMENT: Ce Quaralin End-User License Agreement (""EULA"") est un accord légal entre vous (un individu ou une entité unique) et Quaralin Corporation pour le produit logiciel identifié ci-dessus Quaralin, qui comprend le logiciel et peuvent inclure des médias, les matériels imprimés, et «en ligne» ou électronique (""PRODUIT LOGICIEL""). Le PRODUIT LOGICIEL inclut également les mises à jour et compléments à l'original PRODUIT LOGICIEL vous est fourni par Quaralin. Tout logiciel fourni avec le PRODUIT LOGICIEL qui est associé à un contrat de licence distinct de l'utilisateur final est autorisé à vous sous les termes de ce contrat de licence. En installant, copiant, téléchargeant, en accédant ou en utilisant le PRODUIT LOGICIEL, vous acceptez d'être lié être les termes du présent CLUF. Si vous n'acceptez pas les termes du présent CLUF, veuillez ne pas installer ou utiliser le PRODUIT LOGICIEL, vous pouvez, toutefois, le retourner à votre lieu d'achat pour un remboursement complet.


LICENCE DE PRODUIT LOGICIEL

Le PRODUIT LOGICIEL est protégé par les lois et les traités internationaux, ainsi que d'autres lois sur la propriété intellectuelle et des traités. Le PRODUIT LOGICIEL est concédé sous licence et non vendu.

1. OCTROI DE LICENCE. Ce CLUF vous concède les droits suivants:

Les applications logicielles. Vous pouvez installer, utiliser, accéder, afficher, exécuter, ou autrement interagir avec (""RUN"") un exemplaire du PRODUIT LOGICIEL, ou toute version antérieure pour le même système d'exploitation, sur un seul ordinateur, station de travail, terminal, PC de poche, pager, un «téléphone intelligent», ou tout autre dispositif électronique numérique (""Ordinateur"").

Stockage / Utilisation en réseau. Vous pouvez également stocker ou installer une copie du PRODUIT LOGICIEL sur un dispositif de stockage, tel qu'un serveur réseau, utilisé uniquement pour exécuter le PRODUIT LOGICIEL sur vos autres ordinateurs sur un réseau interne, mais vous devez acquérir et dédier une licence pour chaque ordinateur sur lequel le PRODUIT LOGICIEL est exécuté à partir du périphérique de stockage. Une licence du PRODUIT LOGICIEL ne peut être partagée ou utilisée simultanément sur différents ordinateurs.

Licence Pack. Si ce paquet est un pack de licences Quaralin, vous pouvez imprimer des copies supplémentaires de la partie logiciels du PRODUIT LOGICIEL à concurrence du nombre d'exemplaires spécifié ci-dessus comme ""Copies licenciées"".

Réservation des droits. Tous les droits non expressément concédés sont réservés par Quaralin.

2. DESCRIPTION DES AUTRES DROITS ET LIMITATIONS.

Pas pour la revente de logiciels. Si le PRODUIT LOGICIEL porte la mention «Not For Resale» ou «NFR», puis, nonobstant les autres sections du présent CLUF, votre utilisation du PRODUIT LOGICIEL est limitée à l'utilisation de démonstration, de test ou d'évaluation et vous ne pouvez pas revendre, ou transférer à titre onéreux, le produit logiciel.

Limitations relatives à l'ingénierie inverse, décompilation et au désassemblage. Vous ne pouvez pas désosser, décompiler ou désassembler le produit logiciel, sauf et uniquement dans la mesure où cette activité est expressément autorisée par la loi applicable malgré cette limitation.

Séparation des composants. Le PRODUIT LOGICIEL est concédé sous licence comme un produit unique. Ses composants ne peuvent pas être séparés pour une utilisation sur plus d'un ordinateur.

Marques de commerce. Ce CLUF ne vous confère aucun droit en relation avec des marques ou des marques de service de Quaralin.

Location. Vous ne pouvez pas louer, louer ou prêter le LOGICIEL.

Services de soutien. Quaralin peut vous fournir des services de soutien connexes relatifs au PRODUIT LOGICIEL (""Assistance Technique""). Utilisation des services de soutien est régi par les politiques de la Société Quaralin et des programmes dans Quaralin-matériaux fournis. Tout code logiciel supplémentaire qui vous est fourni dans le cadre des Services d'Assistance doit être considéré comme faisant partie du PRODUIT LOGICIEL et est soumis aux termes et conditions du CLUF. En ce qui concerne les informations techniques que vous fournissez à Quaralin dans le cadre des Services d'Assistance, Quaralin peut utiliser ces renseignements à ses fins commerciales, y compris pour le soutien et développement de produits. Quaralin n'utilisera pas ces informations techniques sous une forme qui vous identifie personnellement.

Transfert de logiciel. La titulaire initial du produit logiciel peut faire un transfert unique et permanent de l'EULA et PRODUIT LOGICIEL seulement directement à un utilisateur final. Ce transfert doit inclure tout le PRODUIT LOGICIEL (y compris tous les composants, les médias et la documentation imprimée, toute mise à jour, le présent CLUF et, le cas échéant, le certificat d'authenticité). Un tel transfert ne peut être par voie de consignation ou de tout autre transfert indirect. Le cessionnaire d'un transfert ponctuel doit accepter de se conformer aux termes du présent CLUF, y compris l'obligation de ne pas poursuivre le transfert du PRODUIT LOGICIEL et CLUF.

Résiliation. Sans préjudice de tous autres droits, Quaralin peut résilier le présent CLUF si vous ne respectez pas les termes et conditions du présent CLUF. Dans un tel cas, vous devez détruire toutes les copies du PRODUIT LOGICIEL et tous ses composants.

3. MISES À JOUR. Si le PRODUIT LOGICIEL est présenté comme une mise à niveau, vous devez être correctement licencié pour utiliser le produit identifié par Quaralin comme étant éligible pour la mise à niveau afin d'utiliser le PRODUIT LOGICIEL. UN PRODUIT LOGICIEL présenté comme une mise à jour remplace et / ou des suppléments (et peut désactiver) le produit qui formait la base de votre éligibilité pour la mise à niveau. Vous pouvez utiliser le produit résultant seulement en accord avec les termes du présent CLUF. Si le PRODUIT LOGICIEL est une mise à niveau d'un composant d'un ensemble de logiciels que vous avez acheté comme un seul produit, le produit logiciel peut être utilisé et transféré uniquement dans le cadre de ce progiciel et ne peut pas être séparé pour l'usage sur plus de un ordinateur.

4. DROIT D'AUTEUR. Tous les titres et les droits d'auteur relatifs au PRODUIT LOGICIEL (y compris mais sans s'y limiter, les images, photographies, animations, vidéo, audio musique, texte et ""applets"" intégrés au LOGICIEL), les matériaux imprimés qui l'accompagnent et les copies de le PRODUIT LOGICIEL, sont détenus par Quaralin ou de ses fournisseurs. Tous les titres et droits de propriété intellectuelle et pour le contenu qui peut être consulté grâce à l'utilisation du PRODUIT LOGICIEL est la propriété du propriétaire du contenu et peuvent être protégés par droits d'auteur ou autres droits de propriété intellectuelle et des traités. Ce CLUF vous concède aucun droit d'utiliser ce contenu. Si le PRODUIT LOGICIEL contient une documentation fournie uniquement sous forme électronique, vous pouvez imprimer une copie de cette documentation électronique. Vous ne pouvez pas copier les matériels imprimés qui accompagnent le PRODUIT LOGICIEL.

5. DUAL-Media Software. Vous pouvez recevoir le LOGICIEL dans plus d'un support. Quel que soit le type ou la taille du milieu de vous recevoir, vous pouvez utiliser un seul moyen qui est approprié pour votre ordinateur unique. Vous ne pouvez pas RUN l'autre support sur un autre ordinateur. Vous ne pouvez pas prêter, louer, ou autrement transférer l'autre support à un autre utilisateur, sauf dans le cadre du transfert permanent (tel que prévu ci-dessus) du PRODUIT LOGICIEL.

6. COPIE DE SAUVEGARDE. Après l'installation d'un exemplaire du PRODUIT LOGICIEL conformément au présent CLUF, vous pouvez conserver le support d'origine sur lequel le logiciel a été fourni par Quaralin uniquement à des fins de sauvegarde ou d'archivage. Si le support d'origine est requis pour utiliser le PRODUIT LOGICIEL sur l'ordinateur, vous pouvez faire une copie du PRODUIT LOGICIEL uniquement pour la sauvegarde ou d'archivage. Sauf stipulation expresse dans ce CLUF, vous n'êtes pas autorisé à faire des copies du PRODUIT LOGICIEL ou de la documentation imprimée qui accompagne le PRODUIT LOGICIEL.

7. DROITS DE GOUVERNEMENT U. S. RESTREINTE. Tous PRODUIT LOGICIEL fourni au gouvernement des États-Unis, conformément aux offres émis le ou après le 1 Décembre 1995, est fourni avec les droits commerciaux et restrictions décrits dans le présent document. Tous PRODUIT LOGICIEL fourni au gouvernement des États-Unis, conformément aux offres émises avant au 1 Décembre 1995 est fourni avec des DROITS LIMITES comme prévu dans le FAR, 48 CFR 52.227-14 (juin 1987) ou FAR, 48 C.F.R. 252.227-7013 (octobre 1998) le cas échéant.

8. RESTRICTIONS À L'EXPORTATION. Vous vous engagez à ne pas exporter ou réexporter le PRODUIT LOGICIEL, une partie de celle-ci, ou tout autre procédé ou un service qui est le produit direct du PRODUIT LOGICIEL (ce qui précède collectivement dénommés les «composant d'explosif limité»), à un pays , une personne ou une entité soumise à des restrictions d'exportation des États-Unis. Vous acceptez expressément de ne pas exporter ou réexporter l'un des composants d'explosif limités (i) à tout pays dans lequel les États-Unis ont imposé un embargo ou restreint l'exportation de biens ou de services, qui incluent, mais ne sont pas nécessairement limités à: Cuba, Iran, Irak, la Libye, la Corée du Nord, le Soudan et la Syrie, ou à tout ressortissant d'un tel pays, où qu'ils se trouvent, qui a l'intention de transmettre ou de transporter les composants d'explosifs limités retour au pays; (ii) à toute personne ou entité qui vous savez ou ont des raisons de savoir utilisera les composants d'explosifs limités dans la conception, le développement ou la production d'armes nucléaires, chimiques ou biologiques; pr (iii) à toute personne ou entité qui a été interdit de participer aux opérations d'exportation des États-Unis par une agence fédérale de le gouvernement des États-Unis. Vous déclarez et garantissez que ni le BXA ni aucune autre agence américaine fédérale a suspendu, révoqué ou refusé vos privilèges d'exportation.

Divers

Si vous avez acquis ce LOGICIEL aux États-Unis, le présent CLUF est régi par les lois de l'État de la Floride. Vous acceptez que le lieu de tout différend découlant du présent différend soit porté devant les tribunaux de l'État du comté de Pinellas, en Floride ou de la US District Court pour le district centre de la Floride, Tampa Division.

Si vous avez des questions concernant le présent CLUF, ou si vous désirez communiquer avec Quaralin pour une raison quelconque, s'il vous plaît écrivez à Quaralin Corporation, 500, rue Main, unité A, Lakeside, Floride 30000 ou envoyez un courriel à sales@quaralin.example.


GARANTIE LIMITÉE

GARANTIE LIMITÉE DE PRODUITS LOGICIELS ACQUISE DANS LES ÉTATS-UNIS. garantit que Quaralin (a) le PRODUIT LOGICIEL fonctionnera substantiellement en conformité avec les documents écrits d'accompagnement pour une période de quatre vingt dix (90) jours à compter de la date de réception, et (b) Le soutien des services fournis par Quaralin est sensiblement comme décrit dans applicable documents écrits fournis par Quaralin, et les ingénieurs support Quaralin fera des efforts commercialement raisonnables pour résoudre tous les problèmes de problème. Certains états et juridictions n'autorisent pas les limitations sur la durée d'une garantie implicite, la limitation ci-dessus peuvent ne pas s'appliquer à vous. Dans la mesure permise par la loi applicable, les garanties implicites sur le LOGICIEL, le cas échéant, sont limités à quatre vingt dix (90) jours.

RECOURS DU CLIENT. Quaralin et la responsabilité de ses fournisseurs et votre recours exclusif sera, au choix de Quaralin, soit (a) le remboursement du prix payé, le cas échéant, ou (b) la réparation ou le remplacement du LOGICIEL qui ne répond pas Quaralin la garantie limitée et qui est retourné à Quaralin avec une copie de votre facture. Cette garantie limitée est nulle si la défaillance du logiciel a donné lieu à un accident, abus ou mauvaise utilisation. Tout remplacement PRODUIT LOGICIEL sera garanti pour le reste de la période de garantie initiale ou pendant trente (30) jours, selon la plus longue. En dehors des Etats-Unis, ces recours ou tout autre service de soutien technique offerts par Quaralin sont disponibles sans preuve d'achat à partir d'une source internationale autorisée.


AUCUNE AUTRE GARANTIE. DANS LA MESURE MAXIMALE AUTORISEE PAR LA LOI, QUARALIN ET SES FOURNISSEURS EXCLUENT TOUTES LES AUTRES GARANTIES ET CONDITIONS, EXPLICITE OU IMPLICITE, Y COMPRIS, MAIS SANS S'Y LIMITER, LES GARANTIES DE MERCHANABILITY, D'ADAPTATION À UN USAGE PARTICULIER ET D'ABSENCE DE CONTREFAÇON, EN CE QUI CONCERNE LE LOGICIEL ET LA DISPOSITION OU DE L'ABSENCE DE SERVICES DE SOUTIEN privide. CETTE GARANTIE LIMITÉE VOUS DONNE DES DROITS. VOUS POUVEZ AVOIR LES AUTRES QUI varient d 'une compétence pour dire / COMPETENCE.

LIMITATION DE RESPONSABILITE. DANS LA MESURE MAXIMALE AUTORISEE PAR LA LOI APPLICABLE, EN AUCUN CAS QUARALIN OU SES FOURNISSEURS NE SERONT RESPONSABLES DES DOMMAGES SPÉCIAUX, INDIRECTS OU CONSÉCUTIFS (Y COMPRIS, SANS S'Y LIMITER, LES PERTES DE BÉNÉFICES, D'EXPLOITATION, LA PERTE D'INFORMATIONS , OU TOUTE AUTRE PERTE PERCUNIARY) PROVENANT DE L'UTILISATION OU L'INCAPACITÉ D'UTILISER LE LOGICIEL OU LA DISPOSITION OU DE L'ABSENCE DE FOURNIR DES SERVICES DE SOUTIEN, MÊME SI QUARALIN A ETE INFORME DE LA POSSIBILITÉ DE TELS DOMMAGES. DANS TOUS LES CAS, l'entière responsabilité QUARALIN DANS LE CADRE DE TOUTE DISPOSITION DU PRÉSENT CONTRAT EST LIMITEE AU PLUS DE LE MONTANT PAYÉ PAR VOUS POUR LE PRODUIT LOGICIEL ou 5,00 $ US, à condition toutefois, si vous avez entré dans un support ACCORD SUR LES SERVICES QUARALIN, QUARALIN'S TOUTE RESPONSABILITÉ DES SERVICES DE SOUTIEN personne est régi PAR LES CONDITIONS DE CET ACCORD. PARCE QUE CERTAINS ÉTATS ET TERRITOIRES NE PERMET PAS L'EXCLUSION OU LA LIMITATION DE RESPONSABILITE, la limite PEUVENT NE PAS VOUS.";
		/// <summary>
		/// Italian text that relies heavily on apostrophes, such as l'utente and dell'utente.
		/// Inside a verbatim literal these are ordinary characters and need no escaping. Upper-case
		/// passages near the end are stored as typed; nothing here changes their case. The value
		/// ends with the last sentence and no trailing line break, so the closing quote follows the
		/// final period directly.
		/// </summary>
		public const string EULA_IT = @"Quaralin TRASCENDENTE
LICENZE: 1

UTENTI FINALI ACCORDO DI LICENZA PER SOFTWARE Quaralin

IMPORTANTE - LEGGERE CON ATTENZIONE: Questo Quaralin End-User License Agreement (""EULA"") è un accordo legale tra l'utente (una persona fisica o giuridica) e Quaralin Corporation per il prodotto software Quaralin sopra indicato, che include software per computer e può includere supporti, materiali stampati, e ""online"" o elettronica (""PRODOTTO SOFTWARE""). Il PRODOTTO SOFTWARE include inoltre gli eventuali aggiornamenti e integrazioni al PRODOTTO SOFTWARE originale forniti da Quaralin. Qualsiasi software fornito con il PRODOTTO SOFTWARE e associato con una licenza separata con l'utente finale viene concesso in licenza in base ai termini di tale contratto di licenza. Installando, copiando, scaricando, visualizzando o altrimenti utilizzando il PRODOTTO SOFTWARE, l'utente accetta di essere vincolato essere i termini di questo Contratto. Se non si accettano i termini del presente Contratto, non installare o utilizzare il PRODOTTO SOFTWARE, con la possibilità, tuttavia, tornare al tuo luogo di acquisto per un rimborso totale.


PRODOTTO SOFTWARE DI LICENZA

Il PRODOTTO SOFTWARE è protetto dalle leggi sul copyright e dai trattati internazionali sul copyright, così come altre leggi sulla proprietà intellettuale. Il PRODOTTO SOFTWARE è concesso in licenza, non venduto.

1. CONCESSIONE DI LICENZA. Il presente Contratto concede all'utente i seguenti diritti:

Le applicazioni software. Si potrà installare, utilizzare, accedere, visualizzare, eseguire o altrimenti interagire con (""RUN"") una copia del PRODOTTO SOFTWARE, o una qualsiasi versione precedente per il sistema operativo stesso, su un unico computer, workstation, terminale, PC palmare, cercapersone, ""telefono intelligente"", o altro dispositivo elettronico digitale (""Computer"").

Storage / Uso in rete. Si può anche memorizzare o installare una copia del PRODOTTO SOFTWARE su di un dispositivo di memorizzazione, come ad esempio un server di rete, utilizzata esclusivamente per eseguire il PRODOTTO SOFTWARE sul altri computer in una rete interna, tuttavia, è necessario acquisire e dedicare una licenza per ogni computer su cui il PRODOTTO SOFTWARE viene eseguito dalla periferica di archiviazione. Una licenza per il PRODOTTO SOFTWARE non può essere condivisa o usata contemporaneamente su diversi computer.

Pacco licenza. Se questo pacchetto è una Quaralin License Pack, è possibile RUN copie aggiuntive del componente software del PRODOTTO SOFTWARE fino al numero di copie di cui sopra come ""copie concesse in licenza.""

Riserva dei diritti. Tutti i diritti non espressamente concessi sono riservati da Quaralin.

2. DESCRIZIONE DI ALTRI DIRITTI E LIMITAZIONI.

Software non per rivendita. Se il PRODOTTO SOFTWARE è etichettato come ""Not For Resale"" o ""NFR"", quindi, nonostante le altre sezioni del presente Contratto, il Vostro utilizzo del PRODOTTO SOFTWARE è limitata da utilizzare per la dimostrazione, prova, o per scopi di valutazione e non si può rivendere, o altrimenti trasferire a titolo oneroso, il PRODOTTO SOFTWARE.

Restrizioni sulla Decodificazione, decompilazione e disassemblaggio. L'utente non può decodificare, decompilare o disassemblare il PRODOTTO SOFTWARE, fatta eccezione soltanto nella misura in cui tale attività è espressamente consentita dalla legge applicabile, nonostante questa limitazione.

Separazione di Componenti. Il PRODOTTO SOFTWARE è concesso in licenza come prodotto singolo. I suoi componenti non possono essere separate per l'utilizzo su più di un computer.

Marchi di fabbrica. Il presente Contratto non concede all'utente alcun diritto in relazione ad eventuali marchi di fabbrica o marchi di servizio di Quaralin.

Noleggio. L'utente non può affittare, noleggiare o prestare il PRODOTTO SOFTWARE.

Servizi di Assistenza. Quaralin può fornire servizi di assistenza relativi al PRODOTTO SOFTWARE (""Servizi di supporto). L'uso del Servizio Supporto Tecnico Clienti è disciplinato dalle politiche Corporation Quaralin e programmi in Quaralin-materiali forniti. Qualsiasi codice software supplementare fornito all'utente nell'ambito del Servizio Supporto Tecnico Clienti deve essere considerato parte del PRODOTTO SOFTWARE e soggetto ai termini e alle condizioni del Contratto. Per quanto riguarda le informazioni tecniche fornite a Quaralin come parte del Servizio Supporto Tecnico Clienti, Quaralin può utilizzare tali informazioni per la propria attività, compreso il supporto e sviluppo del prodotto. Quaralin non utilizzeranno l'informazione tecnica in una forma che identifichi personalmente l'utente.

Trasferimento del Software. Il licenziatario iniziale del PRODOTTO SOFTWARE può trasferire in maniera permanente del Contratto e il PRODOTTO SOFTWARE solo direttamente a un utente finale. Tale trasferimento deve comprendere tutto il PRODOTTO SOFTWARE (compresi tutti i componenti, i supporti ei materiali stampati, eventuali aggiornamenti, il presente Contratto e, se applicabile, il Certificato di Autenticità). Il trasferimento non può essere in via di spedizione o qualsiasi altro trasferimento indiretto. Il cessionario di un tale trasferimento di una volta deve accettare di rispettare le condizioni del presente Contratto, compreso l'obbligo di non trasferire ulteriormente questo PRODOTTO SOFTWARE e EULA.

Terminazione. Fatti salvi eventuali altri diritti, Quaralin può risolvere il presente Contratto in caso di mancato rispetto dei termini e delle condizioni del presente Contratto. In tal caso, l'utente deve distruggere tutte le copie del PRODOTTO SOFTWARE e tutte le sue parti componenti.

3. AGGIORNAMENTI. Se il PRODOTTO SOFTWARE è identificato come un aggiornamento, è necessario essere adeguatamente licenza d'uso di un prodotto identificato da Quaralin come idoneo per l'aggiornamento, al fine di utilizzare il PRODOTTO SOFTWARE. Un PRODOTTO SOFTWARE etichettato come aggiornamento sostituisce e / o integratori (e può disabilitare) il prodotto che costituisce la base per l'idoneità per l'aggiornamento. È possibile utilizzare il prodotto che ne risulta aggiornato solo in conformità con i termini del presente Contratto. Se il PRODOTTO SOFTWARE è un aggiornamento di un componente di un pacchetto di programmi software che vi licenza come prodotto singolo, il PRODOTTO SOFTWARE può essere utilizzato e trasferito solamente come parte del pacchetto singolo prodotto e non può essere separato per l'utilizzo su più di un computer.

4. COPYRIGHT. Tutti i titoli ei diritti d'autore per il PRODOTTO SOFTWARE (inclusi ma non limitati a, immagini, fotografie, animazioni, video, audio musica, testo e ""applet"" integrati al PRODOTTO SOFTWARE), il materiale stampato accluso e qualsiasi copia di PRODOTTO SOFTWARE sono di proprietà di Quaralin o dei suoi fornitori. Tutti i titoli ei diritti di proprietà intellettuale relativi al contenuto che può accedere mediante l'utilizzo del PRODOTTO SOFTWARE è di proprietà del rispettivo proprietario del contenuto e possono essere protetti da copyright o da altre leggi sulla proprietà intellettuale. Questo Contratto non scaturisce alcun diritto di utilizzare tali contenuti. Se il PRODOTTO SOFTWARE contiene documentazione fornita solo in forma elettronica, è possibile stampare una copia di tale documentazione elettronica. Non è consentito copiare il materiale stampato che accompagna il PRODOTTO SOFTWARE.

5. DUAL-MEDIA SOFTWARE. È possibile ricevere il PRODOTTO SOFTWARE in più di un supporto. Indipendentemente dal tipo o la dimensione del supporto ricevuto, è possibile utilizzare un solo medium che è appropriato per il singolo computer. Non è possibile eseguire l'altro supporto di un altro computer. Si può non di prestito, o altrimenti trasferire l'altro supporto a un altro utente, se non come parte di un trasferimento definitivo (come previsto in precedenza) del PRODOTTO SOFTWARE.

6. Copia di backup. Dopo l'installazione di una copia del PRODOTTO SOFTWARE a norma del presente Contratto, l'utente potrà conservare il supporto originale su cui è stato fornito il prodotto software Quaralin esclusivamente a fini di backup o archiviazione. Se il supporto originale è richiesto per utilizzare il prodotto software sul computer, è possibile effettuare una copia del PRODOTTO SOFTWARE unicamente per scopi di backup o archiviazione. Salvo quanto espressamente previsto nel presente Contratto, non è possibile eseguire copie del PRODOTTO SOFTWARE o del materiale stampato che accompagna il PRODOTTO SOFTWARE.

7. U. DIRITTI DEL GOVERNO S. LIMITATI. Tutti PRODOTTO SOFTWARE fornito al Governo degli Stati Uniti in base alle sollecitazioni emessi a partire dal 1 dicembre 1995 è fornito con i diritti commerciali e di restrizioni altrove qui. Tutti PRODOTTO SOFTWARE fornito al Governo degli Stati Uniti in base alle sollecitazioni emessi prima del 1 ° dicembre 1995 è fornito con DIRITTI LIMITATI, come previsto in FAR, 48 CFR 52.227-14 (giugno 1987) o FAR, 48 C.F.R. 252.227-7013 (ottobre 1998) come applicabile.

8. LIMITAZIONI DI ESPORTAZIONE. L'utente accetta di non esportare o riesportare il PRODOTTO SOFTWARE, parte di esso, o qualsiasi processo o servizio che è il prodotto diretto del PRODOTTO SOFTWARE (quanto sopra indicate collettivamente come il ""Restricted Componente""), di qualsiasi paese , persona o entità soggette a restrizioni all'esportazione degli Stati Uniti. È espressamente accetta di non esportare o ri-esportazione uno qualsiasi dei componenti con restrizioni (i) in qualsiasi paese in cui gli Stati Uniti hanno sottoposto a embargo o restrizioni all'esportazione di beni o servizi, che attualmente includono, ma non sono necessariamente limitate a Cuba, Iran, Iraq, Libia, Corea del Nord, Sudan e Siria, o ad ogni cittadino di qualsiasi paese, ovunque si trovino, che intende trasmettere o trasportare i Componenti limitati in tale paese, (ii) a qualsiasi persona fisica o giuridica che si conosce o hanno motivo di conoscere la volontà di utilizzare i Componenti limitati nella progettazione, sviluppo, o la produzione di armi nucleari, chimiche o biologiche; pr (iii) a qualsiasi persona o ente che è stato fatto divieto di partecipare in operazioni di esportazione degli Stati Uniti da qualsiasi agenzia federale di il governo degli Stati Uniti. Si garantisce e dichiara che né il BXA né qualsiasi altra agenzia federale statunitense ha sospeso, revocato o negato i propri diritti all'esportazione.

Varie

Se hai acquistato questo PRODOTTO SOFTWARE negli Stati Uniti, il presente Contratto è regolato dalle leggi dello Stato della Florida. L'utente accetta che per tutte le controversie derivanti dal presente controversia dinanzi ai giudici dello Stato di Pinellas County, in Florida o la US District Court per il distretto centrale della Florida, Tampa Division.

Se avete domande riguardanti il presente Contratto, o se si desidera contattare la Quaralin per qualsiasi motivo, si prega di scrivere a Quaralin Corporation, 500 Main Street, Unità A, Lakeside, Florida 30.000 o inviare e-mail a sales@quaralin.example.


GARANZIA

GARANZIA PER I PRODOTTI SOFTWARE ACQUISTATO NEGLI STATI UNITI. Quaralin garantisce che (a) il PRODOTTO SOFTWARE funzionerà in sostanziale conformità con il materiale di accompagnamento per un periodo di novanta (90) giorni dalla data di ricevimento, e (b) qualsiasi servizio di supporto fornito da Quaralin deve essere sostanzialmente come descritto nella applicabile materiali scritti forniti da Quaralin, e tecnici di supporto Quaralin farà tutti gli sforzi commercialmente ragionevoli per risolvere qualsiasi problematica. Alcuni stati e giurisdizioni non ammettono limitazioni sulla durata di una garanzia implicita, pertanto la suddetta limitazione potrebbe non applicarsi a voi. Nella misura consentita dalla legge applicabile, garanzie implicite nel PRODOTTO SOFTWARE, se presenti, sono limitate a novanta (90) giorni.

CLIENTE. Quaralin e la responsabilità totale dei suoi fornitori 'e l'unico rimedio è, a discrezione Quaralin, (a) il rimborso del prezzo pagato, se del caso, o (b) la riparazione o la sostituzione del PRODOTTO SOFTWARE che non soddisfa Quaralin garanzia limitata e che è tornato a Quaralin con una copia della ricevuta. La presente Garanzia Limitata non è valida se il guasto del PRODOTTO SOFTWARE derivi da incidente, abuso o uso improprio. Qualsiasi sostituzione PRODOTTO SOFTWARE saranno garantiti per il restante del periodo di garanzia originale o trenta (30) giorni, il periodo più lungo. Al di fuori degli Stati Uniti, né questi rimedi né i servizi di supporto del prodotto offerto da Quaralin sono disponibili senza la prova di acquisto da una fonte autorizzata internazionale.


ALTRE GARANZIE. NELLA MISURA IN CUI CIO 'SIA PERMESSO DALLA LEGGE APPLICABILE, Quaralin EI SUOI FORNITORI DECLINANO OGNI GARANZIA E CONDIZIONE, ESPLICITA O IMPLICITA, INCLUSE, MA NON SOLO, GARANZIE DI MERCHANABILITY, IDONEITA' PER UN PARTICOLARE SCOPO, TITOLO E NON VIOLAZIONE, PER QUANTO RIGUARDA IL PRODOTTO SOFTWARE, E LA FORNITURA O MANCATA privide servizi di sostegno. QUESTA GARANZIA LIMITATA CONFERISCE SPECIFICI DIRITTI. POTETE AVERE ALTRI CHE VARIANO DA STATO / A STATO COMPETENZA / COMPETENZA.

LIMITAZIONE DI RESPONSABILITA '. NELLA MISURA IN CUI CIO 'SIA PERMESSO DALLA LEGGE APPLICABILE, IN NESSUN CASO Quaralin OI SUOI RISPETTIVI FORNITORI POTRANNO ESSERE RITENUTI RESPONSABILI PER DANNI SPECIALI, INCIDENTALI, INDIRETTI O QUALSIASI TIPO (INCLUSI, SENZA LIMITAZIONI, DANNI PER PERDITA DI PROFITTI, INTERRUZIONE DI ATTIVITÀ, PERDITA DI INFORMAZIONI COMMERCIALI O QUALSIASI ALTRA PERDITA PERCUNIARY) DERIVANTI DALL'UTILIZZO DEL O INCAPACITA 'DI UTILIZZARE IL PRODOTTO SOFTWARE O LA FORNITURA O MANCATA FORNITURA DI SERVIZI DI SUPPORTO, ANCHE SE Quaralin SIANO STATI INFORMATI DELLA POSSIBILITA' DI TALI DANNI. IN OGNI CASO, l'intera responsabilità Quaralin da eventuali DISPOSIZIONE DEL PRESENTE CONTRATTO SARÀ LIMITATA ALLA MAGGIOR PARTE DEI importo effettivamente pagato dal PER IL PRODOTTO SOFTWARE O US $ 5,00, a condizione tuttavia, SE AVETE stipulato un accordo Quaralin SERVIZI DI SUPPORTO, Quaralin INTERA DI SERVIZI DI SUPPORTO responsabilità è DAI TERMINI DI QUESTO ACCORDO. PERCHE 'ALCUNI STATI E GIURISDIZIONI NON CONSENTONO L'ESCLUSIONE O LIMITAZIONE DI RESPONSABILITA', LA LIMITAZIONE DI SOPRA POTREBBE NON ESSERE APPLICABILE.";
		/// <summary>
		/// Japanese text with full-width punctuation such as 、。（）： mixed with doubled ASCII quotes.
		/// Each doubled ASCII quote becomes one quote character in the value, while full-width
		/// brackets need no escaping. Some spots contain invisible zero-width characters between
		/// visible ones. These characters count toward Length and affect exact matching or
		/// searching for a phrase, even though they do not show when the text is rendered.
		/// </summary>
		public const string EULA_JA = @"超越MINTEK
LICENSES：1

MINTEK本ソフトウェアのエンドユーザーライセンス契約

重要 - よくお読み：このMintekエンドユーザー使用許諾契約書（以下""EULA""）、上記で同定されたMintekのソフトウェア製品のお客様（個人または法人のいずれであるか）とMintek株式会社との間の契約であって、コンピュータのソフトウェアが含まれていると含まれる場合があります関連媒体、印刷物、および""オンライン""または電子文書（以下""ソフトウェア製品""）。ソフトウェア製品はまた、Mintekから提供されたオリジナルのソフトウェア製品への更新プログラムおよび追加が含まれています。別のエンドユーザー使用許諾契約書に関連付けられているソフトウェア製品と共に提供されるソフトウェアは、そのライセンス契約の条項に基づいて使用許諾されます。インストールすることにより、コピー、ダウンロード、アクセスまたはその他のソフトウェア製品を使用することにより、このEULAの条件になるのに同意したものとみなされます。このEULAの条項に同意しない場合は、インストールまたは本ソフトウェア製品を使用するのではなく、、しかし、全額返金のための購入先にそれを戻すことができる。


ソフトウェア製品ライセンス

本ソフトウェア製品は著作権法および国際著作権条約、ならびにその他の知的財産権に関する法律および条約によって保護されています。本ソフトウェア製品は、販売されるのではなく、ライセンスされています。

1。ライセンスの許諾。このEULAは、以下の権利を付与します。

アプリケーションソフトウェア。あなたは、インストール、使用、アクセスを、表示、実行、またはそうでなければ、単一のコンピュータ上で、（""RUN""）1つのソフトウェア製品のコピー、または同じオペレーティングシステム用の旧バージョンとの対話ができる、ワークステーション、ターミナル、ハンドヘルドPC、ポケットベル、""スマートフォン""、またはその他のデジタル電子デバイス（""COMPUTER""）。

ストレージ/ネットワークを使用。また、このような内部ネットワークを介して他のコンピュータに本ソフトウェア製品を実行するためにのみ使用されるネットワークサーバとして、ストレージデバイスに本ソフトウェア製品のコピーを格納またはインストールすることができますが、あなたはそれぞれのライセンスを取得して専用に割り当てる必要がありますソフトウェア製品は、ストレージデバイスから実行されている別のコンピュータ。本ソフトウェア製品のライセンスが共有または別のコンピュータ上で同時に使用することはできません。

ライセンスパック。このパッケージは、Mintekのライセンスパックの場合は、次のように、上記の指定されたコピーの数にソフトウェア製品のコンピュータソフトウェア部分の追加コピーを実行することができます""ライセンスコピー。""

権利の留保。明示的に付与されていないすべての権利は​​、Mintekによって予約されています。

2。その他の権利および制限事項。

再販禁止ソフトウェアのための。ソフトウェア製品は、または""NFR"" ""Not for Resale""非売品""とラベルされている場合はその後、このEULAの他のセクションにもかかわらず、本ソフトウェア製品のご使用は、デモンストレーション、テスト、または評価目的で使用すると、あなたが再販売されないことがあります限られている、またはそうでない場合、値、ソフトウェア製品のために転送する。

リバースエンジニアリング、逆コンパイルおよび逆アセンブルに関する制限。あなたは、リバースエンジニアリング、逆コンパイル、または除き、唯一のそのような活動が明示的にこの制限にかかわらず適用される法律で許可されている範囲に、本ソフトウェア製品を逆アセンブルすることはできません。

コンポーネントの分離。本ソフトウェア製品は、単一製品としてライセンスされています。その構成部分を複数のコンピュータで使用するために分離することはできません。

商標。このEULAは、Mintekの商標またはサービスマークに関連して権利を与えるものではありません。

レンタル。あなたは、貸与、リース、または本ソフトウェア製品を貸与することはできません。

サポートサービス。 Mintekは、本ソフトウェア製品（以下""サポートサービス""）に関連するサポートサービスを提供することがあります。サポートサービスの使用は、Mintek提供の材料のMintekの公社の方針とプログラムによって支配される。サポートサービスの一部としてお客様に提供される補足的なソフトウェアコードは、ソフトウェア製品とEULAの条項および条件に従うの一部とみなされるものとする。あなたがサポートサービスの一環として、Mintekに提供する技術情報に関しては、Mintekは、製品サポートおよび開発を含め、その事業目的のためにそのような情報を、使用することができます。 Mintekは個人を特定できるような方法でそのような技術情報を利用しません。

ソフトウェア転送。ソフトウェア製品の最初のライセンシーは、直接エンドユーザーへのEULAおよび本ソフトウェア製品を一度だけ永久譲渡をすることがあります。この転送は、ソフトウェア製品（すべてのコンポーネントパーツ、媒体と印刷物、アップグレード、本EULA、および該当する場合、出所に関する証明書を含む）のすべてを含める必要があります。このような転送は、委託また​​はそ​​の他の間接転送の方法でできない場合があります。このようなワンタイム転送の譲受人は、さらに、このEULAおよび本ソフトウェア製品を譲渡しない義務を含む、このEULAの条項を遵守することに同意する必要があります。

終了。あなたがこのEULAの条項および条件に違反した場合、他の権利を害することなく、MintekはこのEULAを終了することができます。このようなイベントでは、ソフトウェア製品およびその構成部分のすべてのコピーをすべて破棄しなければなりません。

3。アップグレード版。ソフトウェア製品がアップグレード可能とされている場合、あなたは適切にソフトウェア製品を使用するためにはアップグレードの対象とされているとMintekで識別される製品を使用するライセンスを取得する必要があります。アップグレードとしてラベル付けソフトウェア製品は、および/またはサプリメント（および無効になる場合があります）アップグレードのためのあなたの資格の基礎を形成製品を置き換えます。あなたは、このEULAの条項に従ってアップグレード後の製品を使用することができます。ソフトウェア製品を使用すると、単一の製品として許諾されたソフトウェアプログラムのパッケージのコンポーネントのアップグレードである場合、本ソフトウェア製品は、使用され、転送だけその単一製品パッケージの一部として、以上で使用するために分離されていない可能性がありますされることがあります一台のコンピュータ。

4。著作権。のとソフトウェア製品（組み込まれたイメージ、写真、アニメーション、ビデオ、オーディオ、音楽、テキスト、および""アプレット""ソフトウェア製品に組み込まれに限定されない）、付属の印刷物、およびすべてのコピーにすべてのタイトルと著作権本ソフトウェア製品は、Mintekまたはそのサプライヤーが所有します。およびソフトウェア製品の使用を介してアクセス可能なコンテンツのすべてのタイトルおよび知的財産権は、それぞれのコンテンツの所有者の財産であり、適用される著作権やその他の無体財産権に関する法律および条約によって保護されることがあります。このEULAは、これらのコンテンツを使用するいかなる権利も付与しません。このソフトウェア製品は、唯一の電子形式で提供されるドキュメントが含まれている場合は、そのような電子的なドキュメントのコピーを印刷することができます。お客様は、ソフトウェア製品に付属する印刷物を複製することはできません。

5。デュアルメディアソフトウェア。あなたが複数のメディアで本ソフトウェア製品を受け取ることがあります。種類にかかわらず、あなたが受け取る媒体の大きさの、あなたは、単一のコンピュータに適したメディアを1つだけ使用できます。別のコンピュータ上の他のメディアを実行することはできません。あなたは、ローン、リース、またはその他のソフトウェア製品の恒久的な移転（前述の事柄）の一部を除いて、別のユーザーに他の媒体を譲渡することはできません。

6。バックアップコピーが作成されます。このEULAに基づくソフトウェア製品のコピーのインストール後、ソフトウェア製品がバックアップまたはアーカイブの目的のためにMintekから提供されたオリジナルの媒体を保つかもしれない。元のメディアがコンピュータに本ソフトウェア製品を使用するために必要な場合は、バックアップまたはアーカイブの目的のためにソフトウェア製品のコピーを一部作成することができます。として明示的に本契約に規定する場合を除き、お客様は本ソフトウェア製品のコピーまたはソフトウェア製品に付随する印刷物を行うことはできません。

7。 U. S.政府の制限付き権利。 1995年12月1日以降に発行された要請に従ってアメリカ合衆国政府に提供されるすべてのソフトウェア製品は、ここに別の場所に記載商権との制限付きで提供されています。 1995年12月1日より前に出された要請に従ってアメリカ合衆国政府に提供されるすべてのソフトウェア製品は、は、FARに規定する限定的な権利の下で、48 CFRを提供されています52.227-14（1987年6月）またはFAR、48 C.F.R.該当252.227-7013（1998年10月）。

8。輸出規制。あなたがどの​​国にソフトウェア製品、その一部、またはソフトウェア製品（以下総称して""制限付きコンポーネント""と呼ばれる上記）の直接製品である任意のプロセスまたはサービスを、輸出または再輸出しないことに同意する、人物、または米国の輸出規制の対象エンティティ。あなたは、特に米国が禁輸または現在含まれて商品またはサービスの輸出を制限されているため、どの国に制限された成分（i）のいずれかを輸出または再輸出しないものが、必ずしもキューバ、イラン、に限定されるものではないイラク、リビア、北朝鮮、スーダン、およびシリア、またはバックなどの国への制限付きコンポーネントを送信または転送しようと、そのような国のあらゆる国の、どこに位置する、へ、（ⅱ）あなたがまたは知っているいかなる個人もしくは団体に対してのいずれかの連邦機関によって米国輸出取引への参加を禁止されている個人または団体へのPR（III）、知っている理由は、核、化学、または生物兵器の設計、開発、または生産に制限付きコンポーネントを利用するか持っている米国政府。あなたが保証しBXAも、他の米国連邦政府機関のいずれも、保留、取り消し、またはあなたの輸出の権利を剥奪されていることを表しています。

その他

あなたが米国でこのソフトウェア製品を入手した場合は、このEULAは、フロリダ州の法律が適用されます。この紛争フロリダの中央地区、タンパ部門のピネラス郡、フロリダ州や米連邦地裁の州裁判所で聞いたことから起因して紛争が発生した場合、その会場を同意する。

何らかの理由でMintek者に連絡する場合には本契約について質問があれば、または、Mintekコーポレーション、500メインストリート、ユニット、レイクサイド、フロリダ州30000への書き込みまたはsales@quaralin.exampleにメールを送ってください。


限定保証

米国内で取得したソフトウェア製品限定保証。 Mintekの保証は、（a）ソフトウェア製品には、日付または受領から90日間、付随する文書に従って実質的に実行され、（b）のMintekによって提供されるサポートサービスは実質的に記載すること適用される書面による資料は、Mintekによってあなたに提供され、Mintekのサポートエンジニアが問題のある問題を解決するために商業上合理的な努力を行います。一部の州や法域によっては黙示保証期間の制限を許可しないため、上記制限が適用されないことがあります。適用法で許可される範囲に、ソフトウェア製品の黙示の保証は、もしあれば、90日間に限定されます。

顧客の救済。 Mintekのおよびそのサプライヤの全責任およびあなたの排他的救済は、Mintekのオプションで、しなければならない、どちらかの（a）価格のリターンが支払われ、もしあれば、または（b）Mintekの限定保証とを満たしていないソフトウェア製品の修理または交換これは、領収書のコピーとMintekに返されます。本ソフトウェア製品の障害が事故、乱用、または誤用により発生した場合は、この限定保証は無効となります。交換された本ソフトウェア製品は、元の保証期間のいずれか長い方30日間、の残りの期間保証されます。米国外で、Mintekによって提供されるこれらの救済も、いかなる製品のサポートサービスのいずれも承認された国際的なソースからの購入証明書なしでご利用いただけます。


その他の保証はありません。適用を受ける法律により認められる最大限の範囲において、MINTEKおよびその供給者は、他のすべての保証および条件、明示的または暗示的に、を含む、これらに限定されない、MERCHANABILITYの黙示の保証、特定目的への適合性、権原、および非侵害の黙示ソフトウェア製品につきましては、ANDの準備、サポートサービスをPRIVIDEに失敗する。本限定保証は、特定の法的権利を与えます。お客様には、/裁判権からのSTATE /国によって異なるOTHERSを有する場合があります。

責任の制限。適用を受ける法律により認められる最大限の範囲において、いかなる場合においてMINTEKまたはそのサプライヤは、いかなる特別、付随的、間接的または派生的損害（逸失を含む責任に基づくものであったとしても、事業の中断、事業情報の喪失の消失、またはその他のPERCUNIARYの損失）の使用やMINTEKがそのような損害の可能性について知らされていた場合であっても、ソフトウェア製品やの準備、サポートサービスの提供失敗できないことから生じる。いずれにせよ、本契約のいずれかの規定に基づきMINTEKの全責任は、実際のソフトウェア製品や米国の5.00ドルに対してお客様が支払った金額の大きい方に限定されるものと、お客様がMINTEKサポートサービス契約、QUARALIN 'S INTOを入力している場合は、ただし、提供さサポートサービスに関する全責任は、同契約条件に準拠するものとします。一部の州や管轄区域によっては責任の除外または制限を認めないものもあるため、上記の制限が適用されない場合があります。";
		/// <summary>
		/// Dutch text. Its second line is empty, and the license-count line comes third. In every
		/// other constant here the second line holds the license count. Any code that takes lines
		/// by fixed position therefore gets different content for this language. Blank lines also
		/// separate the title lines, and two empty lines appear before one numbered section, so the
		/// line structure differs from the other constants. The value ends with the last sentence
		/// and no trailing line break.
		/// </summary>
		public const string EULA_NL = @"QUARALIN TRANSCENDENT

LICENTIES: 1


EINDGEBRUIKER LICENTIE OVEREENKOMST VOOR QUARALIN SOFTWARE


BELANGRIJK - Lees aandachtig: Deze Quaralin gebruiksrechtovereenkomst (""overeenkomst"") is een rechtsgeldige overeenkomst tussen u (een individu of één enkele entiteit) en Quaralin Corporation met betrekking tot het SOFTWAREPRODUCT Quaralin hierboven, aangegeven dat inbegrepen computersoftware en eventueel ook bijbehorende media, gedrukte materialen en ""on line"" of elektronische documentatie bevat (""SOFTWAREPRODUCT""). Het SOFTWAREPRODUCT ook bevat eventuele updates en aanvullingen op het oorspronkelijke SOFTWAREPRODUCT dat aan u geleverd door Quaralin. Software die met het SOFTWAREPRODUCT die is gekoppeld aan een afzonderlijke gebruiksrechtovereenkomst is aan u in licentie gegeven onder de voorwaarden van die gebruiksrechtovereenkomst. Door te installeren, kopiëren, downloaden, openen of het SOFTWAREPRODUCT anderszins te gebruiken, u gaat ermee akkoord gebonden te zijn worden de bepalingen van deze overeenkomst. Als u niet akkoord met de voorwaarden van deze overeenkomst gaat, niet installeren of gebruiken van de SOFTWARE PRODUCT; u kan het echter retourneren naar de plaats van aankoop voor een volledige terugbetaling.

SOFTWARE PRODUCT LICENTIE

Het SOFTWAREPRODUCT wordt beschermd door auteursrechtwetten en internationale auteursrechtverdragen, alsmede andere wetten op intellectuele eigendommen en verdragen. Het SOFTWAREPRODUCT wordt in licentie gegeven, niet verkocht.

1. TOEKENNING VAN LICENTIE. Deze overeenkomst verleent u de volgende rechten:
Toepassingssoftware. U kan installeren, gebruiken, openen, weergeven, uitvoeren, of anders communiceren met één exemplaar van het SOFTWAREPRODUCT (""uitvoeren"") of een eerdere versie voor hetzelfde besturingssysteem, op één computer, werkstation, terminal, draagbare PC, semafoon, ""smart phone"" of ander digitaal elektronisch apparaat (""COMPUTER"").

Opslag/netwerkgebruik. U kunt ook opslaan of een exemplaar van het SOFTWAREPRODUCT installeren op een opslagapparaat, zoals een netwerkserver, gebruikt alleen voor het uitvoeren van het SOFTWAREPRODUCT op uw andere COMPUTERS via een intern netwerk; echter, moet u aanschaft en wijden een licentie voor iedere afzonderlijke COMPUTER waarop het SOFTWAREPRODUCT vanaf het opslagapparaat wordt uitgevoerd. Een licentie voor het SOFTWAREPRODUCT mag niet worden gedeeld of gelijktijdig worden gebruikt op verschillende COMPUTERS.

Eén licentiepakket voor. Als dit pakket een Quaralin-licentiepakket is, kunnen u extra exemplaren van de computer softwaregedeelte van het SOFTWAREPRODUCT tot het aantal exemplaren dat hierboven omschreven als ""Gelicentieerde kopieën.""

Voorbehoud van rechten. Alle niet uitdrukkelijk verleende rechten zijn voorbehouden door Quaralin.

2. BESCHRIJVING VAN ANDERE RECHTEN EN BEPERKINGEN.
Niet voor wederverkoop bestemde Software. Als het SOFTWAREPRODUCT wordt aangeduid als ""Niet voor wederverkoop"" of ""NVW"", vervolgens, is niettegenstaande andere secties van deze EULA, uw gebruik van het SOFTWAREPRODUCT beperkt tot gebruiken voor demonstratie-, test- of evaluatiedoeleinden doeleinden en u kan niet verkopen of anderszins over te dragen voor waarde, het SOFTWAREPRODUCT.

Beperking op Reverse-Engineering, decompilatie en disassembleren. U kan niet reverse-engineering, decompileren of disassembleren, het SOFTWAREPRODUCT, tenzij en in de mate dat een dergelijke activiteit uitdrukkelijk is toegestaan door de toepasselijke wetgeving, niettegenstaande deze beperking.

Scheiding van componenten. Het SOFTWAREPRODUCT wordt licentie gegeven als één product. De onderdelen ervan mogen niet worden gescheiden voor gebruik op meer dan één COMPUTER.

Handelsmerken. Deze overeenkomst verleent u geen enkel recht in verband met enig merk of servicemerk van Quaralin.

Verhuur. U kan niet verhuren, leasen of lenen van het SOFTWAREPRODUCT.

Ondersteunende diensten. Quaralin kunnen u ondersteuningsdiensten met betrekking tot het SOFTWAREPRODUCT (""Productondersteuning""). Gebruik van productondersteuning is onderworpen aan Quaralin Corporation beleid terzake en aan programma's in de meegeleverde Quaralin materialen. Alle eventuele aanvullende softwarecode die als onderdeel van de productondersteuning zal worden beschouwd als onderdeel van het SOFTWAREPRODUCT en onder voorbehoud van de bepalingen en voorwaarden van de overeenkomst aan u verstrekt. Eventuele technische informatie die u aan Quaralin als onderdeel van de productondersteuning verstrekt, worden Quaralin dergelijke informatie gebruikt voor commerciële doeleinden, met inbegrip van voor productondersteuning en -ontwikkeling. Quaralin zal dergelijke technische informatie in een formulier dat u persoonlijk kunt worden geïdentificeerd niet gebruiken.

Overdracht van software. De eerste licentiehouder van het SOFTWAREPRODUCT kan een eindgebruiker een eenmalige permanente overdracht van de overeenkomst en dit SOFTWAREPRODUCT alleen rechtstreeks doen. Deze overdracht moet alle van het SOFTWAREPRODUCT omvatten (inclusief alle onderdelen, de media en afgedrukte materialen, eventuele upgrades, deze overeenkomst en indien van toepassing, het certificaat van Echtheid). Dergelijke overdracht mag niet bij wijze van consignatie of een andere indirecte overdracht. De verkrijger van een dergelijke eenmalige overdracht moet instemmen om te voldoen aan de voorwaarden van deze overeenkomst, met inbegrip van de verplichting niet verder over te dragen, deze overeenkomst en dit SOFTWAREPRODUCT.

3. UPGRADES. Als het SOFTWAREPRODUCT wordt aangeduid als een upgrade, moet u juiste licentie voor het gebruik van een product vastgesteld door Quaralin als in aanmerking komend voor de upgrade om te gebruiken het SOFTWAREPRODUCT. Een SOFTWARE-PRODUCT met het label als een upgrade vervangt en/of aanvulling op (en kan worden uitgeschakeld) het product dat de basis voor u in aanmerking komt voor de upgrade vormde. U mag het resulterende bijgewerkte product uitsluitend in overeenstemming met de bepalingen van deze overeenkomst gebruiken. Indien het SOFTWAREPRODUCT dat een upgrade is van een onderdeel van een pakket van software programma's dat u in licentie gegeven als één product, het SOFTWAREPRODUCT kan worden gebruikt en kan worden overgedragen alleen als onderdeel van dat enkele productpakket en mogen niet worden gescheiden voor gebruik op meer dan één COMPUTER.


4. COPYRIGHT. Alle aanspraken en intellectuele eigendomsrechten op het SOFTWAREPRODUCT (inclusief, maar niet beperkt tot enige afbeeldingen, foto's, animaties, video, audio muziek, tekst en ""applets"" opgenomen in het SOFTWAREPRODUCT), de begeleidende gedrukte materialen en alle kopieën van het SOFTWAREPRODUCT, berusten bij Quaralin of haar leveranciers. Alle aanspraken en intellectuele eigendomsrechten op de inhoud waartoe toegang kan worden verkregen door gebruik van het SOFTWAREPRODUCT is eigendom van de respectieve inhoudseigenaar en kunnen worden beschermd door toepasselijke auteursrechtwetgeving of andere intellectuele eigendomswetten en verdragen. Deze overeenkomst verleent u geen recht dergelijke inhoud te gebruiken. Indien dit SOFTWARE PRODUCT documentatie die uitsluitend in elektronische vorm wordt verstrekt bevat, mag u één exemplaar van dergelijke elektronische documentatie afdrukken. U mag de begeleidende het SOFTWAREPRODUCT gedrukte materialen niet kopiëren.
Beëindiging. Onverminderd al haar overige rechten, kan Quaralin deze Overeenkomst beëindigen indien u zich niet te voldoen aan de bepalingen en voorwaarden van deze overeenkomst. In dat geval moet u alle kopieën van het SOFTWAREPRODUCT en alle componenten daarvan vernietigen.";
		/// <summary>
		/// Holds English and Polish side by side. An English sentence or heading is followed by its
		/// Polish version, including the title lines, so the license-count line reads in both
		/// languages. As a result this value is longer than EULA_EN, which holds the same English
		/// sentences alone. The verbatim rules are unchanged: doubled ASCII quotes become single
		/// quotes, and line breaks are kept as stored.
		/// </summary>
		public const string EULA_PL = @"QUARALIN TRANSCENDENT QUARALIN transcendentnej
LICENSES: 1 Licencje: 1

END-USER LICENSE AGREEMENT FOR QUARALIN SOFTWARE END-Umowa licencyjna uzytkownika QUARALIN OPROGRAMOWANIA

IMPORTANT - READ CAREFULLY: This Quaralin End-User License Agreement (""EULA"") is a legal agreement between you (either an individual or a single entity) and Quaralin Corporation for the Quaralin software product identified above, which includes computer software and may include associated media, printed materials, and ""online"" or electronic documentation (""SOFTWARE PRODUCT""). WAZNE - PRZECZYTAJ UWAZNIE: Niniejsza Quaralin End-User License Agreement (""EULA"") jest umowa prawna miedzy uzytkownikiem (osoba fizyczna lub prawna) i QUARALIN Corporation dla produktu QUARALIN oprogramowania okreslonego powyzej, które obejmuje oprogramowanie komputerowe i moze obejmowac mediów towarzyszace, materialy drukowane i ""online"" lub elektroniczna (""OPROGRAMOWANIE""). The SOFTWARE PRODUCT also includes any updates and supplements to the original SOFTWARE PRODUCT provided to you by Quaralin. OPROGRAMOWANIE zawiera takze wszystkie aktualizacje i uzupelnienia do oryginalnego OPROGRAMOWANIA swiadczonych przez QUARALIN. Any software provided along with the SOFTWARE PRODUCT that is associated with a separate end-user license agreement is licensed to you under the terms of that license agreement. Kazde oprogramowanie dostarczone wraz z oprogramowaniem, które jest zwiazane z oddzielnym uzytkownika koncowego umowy licencyjnej jest licencjonowane uzytkownikowi zgodnie z warunkami tej umowy licencyjnej. By installing, copying, downloading, accessing or otherwise using the SOFTWARE PRODUCT, you agree to be bound be the terms of this EULA. Poprzez instalacje, kopiowanie, pobranie, dostep lub inne uzycie OPROGRAMOWANIA, wyrazasz zgode na zwiazanie sie postanowienia niniejszej Umowy Licencyjnej. If you do not agree to the terms of this EULA, do not install or use the SOFTWARE PRODUCT; you may, however, return it to your place of purchase for a full refund. Jesli nie zgadzasz sie z warunkami niniejszej Umowy, nie moze instalowac lub uzywac OPROGRAMOWANIA, moze jednak zwrócic go w miejscu zakupu do pelnej refundacji.


SOFTWARE PRODUCT LICENSE LICENCJA NA OPROGRAMOWANIE

The SOFTWARE PRODUCT is protected by copyright laws and international copyright treaties, as well as other intellectual property laws and treaties. OPROGRAMOWANIE jest chronione prawem autorskim i miedzynarodowymi umowami prawa autorskiego, jak i inne prawa wlasnosci intelektualnej i traktatów. The SOFTWARE PRODUCT is licensed, not sold. OPROGRAMOWANIE jest licencjonowane, a nie sprzedawane.

1. 1. GRANT OF LICENSE. UDZIELENIE LICENCJI. This EULA grants you the following rights: Niniejsza Umowa daje Ci nastepujace prawa:

Applications Software. Software Applications. You may install, use, access, display, run, or otherwise interact with (""RUN"") one copy of the SOFTWARE PRODUCT, or any prior version for the same operating system, on a single computer, workstation, terminal, handheld PC, pager, ""smart phone,"" or other digital electronic device (""COMPUTER""). Moze zainstalowac, uzywac, uzyskiwac dostep, wyswietlac, uruchamiac lub w inny sposób korzystac z (""RUN"") jednej kopii OPROGRAMOWANIA lub dowolnej wczesniejszej wersji dla tego samego systemu operacyjnego na pojedynczym komputerze, stacji roboczej, terminalu, komputerze przenosnym, pager, ""inteligentny telefon"" lub inne cyfrowe urzadzenie elektroniczne (""Komputer"").

Storage/Network Use. Przechowywanie / Uzywanie Network. You may also store or install a copy of the SOFTWARE PRODUCT on a storage device, such as a network server, used only to RUN the SOFTWARE PRODUCT on your other COMPUTERS over an internal network; however, you must acquire and dedicate a license for each separate COMPUTER on which the SOFTWARE PRODUCT is RUN from the storage device. Mozesz takze przechowywac lub zainstalowac kopie OPROGRAMOWANIA na urzadzeniu magazynujacym, takim jak serwer sieciowy, uzywany tylko do uruchomienia OPROGRAMOWANIA na innych komputerach w sieci wewnetrznej, jednak musza Panstwo nabyc i poswiecic licencji dla kazdego osobny komputer, na którym OPROGRAMOWANIE jest uruchamiany z urzadzenia pamieci masowej. A license for the SOFTWARE PRODUCT may not be shared or used concurrently on different COMPUTERS. Licencja na OPROGRAMOWANIE nie moze byc dzielona lub uzywana równoczesnie na róznych komputerach.

License Pack. Pakiet licencji. If this package is a Quaralin License Pack, you may RUN additional copies of the computer software portion of the SOFTWARE PRODUCT up to the number of copies specified above as ""Licensed Copies."" Jesli ten pakiet jest Pakiet licencji Quaralin mozna uruchomic dodatkowych kopii czesci oprogramowania komputerowego OPROGRAMOWANIA do liczby egzemplarzy okreslonej wyzej jako ""licencjonowanych kopii"".

Reservation of Rights. Zastrzezenie praw. All rights not expressly granted are reserved by Quaralin. Wszelkie prawa nie udzielone wyraznie sa zastrzezone przez QUARALIN.

2. 2. DESCRIPTION OF OTHER RIGHTS AND LIMITATIONS. OPIS INNYCH PRAW I OGRANICZEN.

Not for Resale Software. Nie dla Oprogramowanie odsprzedazy. If the SOFTWARE PRODUCT is labeled ""Not For Resale"" or ""NFR,"" then, notwithstanding other sections of this EULA, your use of the SOFTWARE PRODUCT is limited to use for demonstration, test, or evaluation purposes and you may not resell, or otherwise transfer for value, the SOFTWARE PRODUCT. Jesli OPROGRAMOWANIE jest oznaczone jako ""Nie do odsprzedazy"" lub ""NFR"", a nastepnie, pomimo innych czesciach niniejszej Umowy Licencyjnej, korzystanie z oprogramowania jest ograniczony do wykorzystania do demonstracji, testowania lub celów oceny i nie moze odsprzedac, lub w inny sposób przenosic za wartosc, OPROGRAMOWANIA.

Limitations on Reverse Engineering, Decompilation, and Disassembly. Ograniczenia dotyczace inzynierii odwrotnej, dekompilacji i demontazu. You may not reverse engineer, decompile, or disassemble the SOFTWARE PRODUCT, except and only to the extent that such activity is expressly permitted by applicable law notwithstanding this limitation. Uzytkownik nie moze odtwarzac, dekompilowac lub demontowac OPROGRAMOWANIA, z wyjatkiem i tylko w takim zakresie, ze takie dzialanie jest wyraznie dozwolone przez prawo wlasciwe pomimo niniejszego ograniczenia.

Separation of Components. Oddzielenie skladników. The SOFTWARE PRODUCT is licensed as a single product. OPROGRAMOWANIE jest licencjonowane jako jeden produkt. Its component parts may not be separated for use on more than one COMPUTER. Jego czesci skladowe nie moga byc rozdzielane do uzytku na wiecej niz jednym komputerze.

Trademarks. Znakami towarowymi. This EULA does not grant you any rights in connection with any trademarks or service marks of Quaralin. Niniejsza Umowa nie udziela zadnych praw w zwiazku z jakimikolwiek znakami towarowymi lub znakami uslug QUARALIN.

Rental. Rowerów. You may not rent, lease, or lend the SOFTWARE PRODUCT. Uzytkownik nie moze wynajmowac, wydzierzawiac ani wypozyczac OPROGRAMOWANIA.

Support Services. Wsparcia. Quaralin may provide you with support services related to the SOFTWARE PRODUCT (""Support Services""). Quaralin moze zapewnic uslugi wsparcia zwiazanych z OPROGRAMOWANIA (""Pomoc""). Use of Support Services is governed by the Quaralin Corporation policies and programs in Quaralin-provided materials. Korzystanie z pomocy technicznej jest regulowane przez polityke QUARALIN Corporation i programów Quaralin-dostarczonych materialów. Any supplemental software code provided to you as part of the Support Services shall be considered part of the SOFTWARE PRODUCT and subject to the terms and conditions of the EULA. Wszelkie uzupelniajace kody oprogramowania dostarczone Panstwu w ramach uslug wsparcia uznaje sie za czesc OPROGRAMOWANIA i zgodnie z warunkami i postanowieniami Umowy Licencyjnej. With respect to technical information you provide to Quaralin as part of the Support Services, Quaralin may use such information for its business purposes, including for product support and development. W odniesieniu do informacji technicznych, które udostepniasz na QUARALIN w ramach uslug wsparcia, Quaralin moze korzystac z takich informacji dla swoich celów biznesowych, w tym wsparcia i rozwoju produktów. Quaralin will not utilize such technical information in a form that personally identifies you. Quaralin nie bedzie korzystac z takich informacji technicznych w formie, która uniemozliwi identyfikacje ich zródla.

Software Transfer. Cesja praw do oprogramowania. The initial licensee of the SOFTWARE PRODUCT may make a one-time permanent transfer of the EULA and SOFTWARE PRODUCT only directly to an end user. Poczatkowy licencjobiorca OPROGRAMOWANIA moze dokonac jednorazowego trwalego przeniesienia produktu EULA i SOFTWARE tylko bezposrednio do uzytkownika koncowego. This transfer must include all of the SOFTWARE PRODUCT (including all component parts, the media and printed materials, any upgrades, this EULA, and if applicable, the Certificate of Authenticity). Ten transfer musi zawierac wszystkie OPROGRAMOWANIA (w tym wszystkie czesci skladowe, mediów i materialów drukowanych, uaktualnieniami, niniejsza Licencje oraz, jezeli dotyczy, Certyfikat Autentycznosci). Such transfer may not be by way of consignment or any other indirect transfer. Przeniesienie nie moze byc w drodze przesylki lub innego przeniesienia posrednich. The transferee of such one-time transfer must agree to comply with the terms of this EULA, including the obligation not to further transfer this EULA and SOFTWARE PRODUCT. Przejmujacy takiego jednorazowego przeniesienia musi zgodzic sie na zgodne z warunkami niniejszej Umowy, w tym obowiazku nie przekazywania dalej EULA i oprogramowania.

Termination. Wypowiedzenie. Without prejudice to any other rights, Quaralin may terminate this EULA if you fail to comply with the terms and conditions of this EULA. Bez uszczerbku dla wszelkich innych praw, Quaralin moze wypowiedziec niniejsza umowe licencyjna, jesli nie sa zgodne z warunkami niniejszej Umowy Licencyjnej. In such event, you must destroy all copies of the SOFTWARE PRODUCT and all of its component parts. W takim przypadku, nalezy zniszczyc wszystkie kopie OPROGRAMOWANIA i wszystkie jego skladniki.

3. 3. UPGRADES. AKTUALIZACJE. If the SOFTWARE PRODUCT is labeled as an upgrade, you must be properly licensed to use a product identified by Quaralin as being eligible for the upgrade in order to use the SOFTWARE PRODUCT. Jesli OPROGRAMOWANIE jest oznaczone jako uaktualnienie, musisz posiadac odpowiednia licencje na uzytkowanie produktu okreslonego przez QUARALIN jako uprawniajace do uaktualnienia w celu korzystania z OPROGRAMOWANIA. A SOFTWARE PRODUCT labeled as an upgrade replaces and/or supplements (and may disable) the product that formed the basis for your eligibility for the upgrade. OPROGRAMOWANIE oznaczone jako uaktualnienie zastepuje i / lub dodatków (i moze wylaczyc) produktu, które stanowilo podstawe Panstwa uprawnien do uaktualnienia. You may use the resulting upgraded product only in accordance with the terms of this EULA. Moze uzywac uaktualnionego produktu wylacznie zgodnie z warunkami niniejszej Umowy. If the SOFTWARE PRODUCT is an upgrade of a component of a package of software programs that you licensed as a single product, the SOFTWARE PRODUCT may be used and transferred only as part of that single product package and may not be separated for use on more than one COMPUTER. Jesli OPROGRAMOWANIE jest uaktualnieniem czesci pakietu oprogramowania, na który masz przyznana licencje jako jeden produkt, OPROGRAMOWANIE moze byc uzytkowany i przesylany wylacznie jako czesc takiego pojedynczego pakietu i nie moga byc rozdzielane do uzytku na wiecej niz jeden komputer.

4. 4. COPYRIGHT. PRAWA AUTORSKIE. All title and copyrights in and to the SOFTWARE PRODUCT (including but not limited to any images, photographs, animations, video, audio music, text, and ""applets"" incorporated into the SOFTWARE PRODUCT), the accompanying printed materials, and any copies of the SOFTWARE PRODUCT are owned by Quaralin or its suppliers. Wszystkie tytuly i prawa autorskie do OPROGRAMOWANIA (w tym, ale nie ogranicza sie do obrazów, fotografii, animacji, wideo, audio, muzyka, tekst i ""aplety"" zawarte w Oprogramowaniu), zalaczonych materialów drukowanych oraz wszelkich kopii OPROGRAMOWANIE jest wlasnoscia QUARALIN lub jej dostawców. All title and intellectual property rights in and to the content which may be accessed through use of the SOFTWARE PRODUCT is the property of the respective content owner and may be protected by applicable copyright or other intellectual property laws and treaties. Wszystkie tytuly i prawa wlasnosci intelektualnej i do tresci, które moga byc dostepne poprzez korzystanie z OPROGRAMOWANIA stanowia wlasnosc odpowiednich wlascicieli tresci i moga byc chronione prawem autorskim oraz innymi prawami wlasnosci intelektualnej. This EULA grants you no rights to use such content. Niniejsza Umowa Licencyjna przyznaje uzytkownikowi zadnych praw do korzystania z takich tresci. If this SOFTWARE PRODUCT contains documentation which is provided only in electronic form, you may print one copy of such electronic documentation. Jesli niniejsze OPROGRAMOWANIE zawiera dokumentacje, która jest dostepna tylko w formie elektronicznej, mozna wydrukowac jedna kopie takiej dokumentacji. You may not copy the printed materials accompanying the SOFTWARE PRODUCT. Uzytkownik nie moze kopiowac materialów drukowanych towarzyszacych OPROGRAMOWANIU.

5. 5. DUAL-MEDIA SOFTWARE. DUAL-MEDIA SOFTWARE. You may receive the SOFTWARE PRODUCT in more than one medium. Mozesz otrzymac OPROGRAMOWANIE na wiecej niz jednym nosniku. Regardless of the type or size of medium you receive, you may use only one medium that is appropriate for your single COMPUTER. Niezaleznie od rodzaju i wielkosci medium otrzymasz, mozesz uzywac tylko jednego nosnika, który jest odpowiedni dla jednego KOMPUTERA. You may not RUN the other medium on another COMPUTER. Nie mozesz RUN drugi nosnik na innym komputerze. You may not loan, lease, or otherwise transfer the other medium to another user, except as part of the permanent transfer (as provided above) of the SOFTWARE PRODUCT. Mozesz nie pozyczki, leasingu, lub w inny sposób przekazywac innym medium do innego uzytkownika, z wyjatkiem czesci staly transfer (jak przedstawiono powyzej) z OPROGRAMOWANIA.

6. 6. BACKUP COPY. Kopii zapasowej. After installation of one copy of the SOFTWARE PRODUCT pursuant to this EULA, you may keep the original media on which the SOFTWARE PRODUCT was provided by Quaralin solely for backup or archival purposes. Po zainstalowaniu jednej kopii OPROGRAMOWANIA na podstawie niniejszej Umowy, moze zachowac oryginalny nosnik, na którym OPROGRAMOWANIE zostalo dostarczone przez QUARALIN wylacznie dla celów kopii zapasowych lub archiwizacji. If the original media is required to use the SOFTWARE PRODUCT on the COMPUTER, you may make one copy of the SOFTWARE PRODUCT solely for backup or archival purposes. Jesli oryginalny nosnik jest wymagany do korzystania z OPROGRAMOWANIA na komputerze, mozesz wykonac jedna kopie OPROGRAMOWANIA wylacznie w celu tworzenia kopii zapasowych lub archiwalnych. Except as expressly provided in this EULA, you may not otherwise make copies of the SOFTWARE PRODUCT or the printed materials accompanying the SOFTWARE PRODUCT. Z wyjatkiem przypadków wyraznie okreslonych w niniejszej Umowie, nie moze w inny sposób kopii OPROGRAMOWANIA lub materialów drukowanych towarzyszacych OPROGRAMOWANIU.

7. 7. U.S. GOVERNMENT RESTRICTED RIGHTS. RZAD USA ograniczonymi prawami. All SOFTWARE PRODUCT provided to the U.S. Government pursuant to solicitations issued on or after December 1, 1995 is provided with the commercial rights and restrictions described elsewhere herein. Wszystkie OPROGRAMOWANIE dostarczone dla Rzadu Stanów Zjednoczonych zgodnie z wnioskami wystawionymi w dniu lub po 1 grudnia 1995 jest dostarczane z komercyjnymi prawami i ograniczeniami opisanymi w niniejszym dokumencie. All SOFTWARE PRODUCT provided to the U.S. Government pursuant to solicitations issued prior to December 1, 1995 is provided with RESTRICTED RIGHTS as provided for in FAR, 48 C.F.R. Wszystkie OPROGRAMOWANIE dostarczone dla Rzadu Stanów Zjednoczonych zgodnie z wnioskami wystawionymi przed 01 grudnia 1995 jest dostarczane z OGRANICZONYMI PRAWAMI, jak przewidziano w FAR, 48 CFR 52.227-14 (JUNE 1987) or FAR, 48 C.F.R. 52.227-14 (czerwiec 1987) lub FAR, 48 C.F.R. 252.227-7013 (OCTOBER 1998) as applicable. 252.227-7013 (pazdziernik 1998 r.), stosownie do przypadku.

8. 8. EXPORT RESTRICTIONS. Ograniczenia eksportowe. You agree that you will not export or re-export the SOFTWARE PRODUCT, any part thereof, or any process or service that is the direct product of the SOFTWARE PRODUCT (the foregoing collectively referred to as the ""Restricted Component""), to any country, person, or entity subject to U.S. export restrictions. Uzytkownik zgadza sie nie eksportowac ani ponownie eksportowac Oprogramowania, wszelkich jego czesci, lub w innych procesach lub usluge bezposrednio z produktu (Powyzsze zbiorczo okreslane jako ""Komponent ograniczeniami""), do dowolnego kraju , osoba lub jednostka podlega ograniczeniom eksportowym Stanów Zjednoczonych. You specifically agree not to export or re-export any of the Restricted Components (i) to any country to which the U.S. has embargoed or restricted the export of goods or services, which currently include, but are not necessarily limited to Cuba, Iran, Iraq, Libya, North Korea, Sudan, and Syria, or to any national of any such country, wherever located, who intends to transmit or transport the Restricted Components back to such country; (ii) to any person or entity who you know or have reason to know will utilize the Restricted Components in the design, development, or production of nuclear, chemical, or biological weapons; pr (iii) to any person or entity who has been prohibited from participating in U.S. export transactions by any federal agency of the U.S. government. Uzytkownik wyraznie zgadza sie nie eksportowac ani ponownie eksportowac istniejace ograniczonych skladników (i) w kazdym kraju, do którego USA embargiem lub ograniczeniami eksportu towarów lub uslug, które obecnie obejmuja, ale nie ograniczaja sie do Kuby, Iranu, Irak, Libia, Korea Pólnocna, Sudan i Syria, lub do kazdego obywatela takiego kraju, niezaleznie od miejsca polozenia, który zamierza przekazac lub transportu z ograniczeniami skladników z powrotem do tego kraju, (ii) jakiejkolwiek osobie lub podmiotowi, który znasz lub ma powodu, aby wiedziec, bedzie wykorzystywac skladniki z ograniczeniami w zakresie projektowania, rozwoju i produkcji nuklearnej, chemicznej lub biologicznej; pr (iii) jakiejkolwiek osoby lub podmiotu, który zostal zakazany z uczestnictwa w transakcjach eksportowych USA przez dowolna agencje federalna rzad USA. You warrant and represent that neither the BXA nor any other U.S. federal agency has suspended, revoked, or denied your export privileges. Uzytkownik gwarantuje i oswiadcza, ze ??ani BXA ani zadna inna agencja federalne USA zawieszone, odwolane lub pozbawieni swoich uprawnien eksportowych.

Miscellaneous Rózny

If you acquired this SOFTWARE PRODUCT in the United States, this EULA is governed by the laws of the State of Florida. Jesli nabyli tego oprogramowania w Stanach Zjednoczonych, niniejsza Umowa Licencyjna podlega prawu stanu Floryda. You agree that venue for any dispute arising out of this dispute be heard in the State Courts of Pinellas County, Florida or the U.S. District Court for the Middle District of Florida, Tampa Division. Zgadzasz sie, ze miejscem dla jakiegokolwiek sporu wynikajacego z tego sporu jest przesluchiwana w sadach panstwowych Pinellas County na Florydzie lub w USA Sad Rejonowy dla Bliskiego Dystryktu Florydy Tampa Division.

Should you have any questions concerning this EULA, or if you desire to contact Quaralin for any reason, please write to Quaralin Corporation, 500 Main Street, Unit A, Lakeside, Florida 30000 or send email to sales@quaralin.example. Jezeli masz jakies pytania dotyczace tego EULA, lub jesli pragniesz skontaktowac QUARALIN jakiegokolwiek powodu, prosimy pisac na QUARALIN Corporation, 500 Main Street, jednostkowa, Lakeside, Florida 30000 lub wyslac e-mail do sales@quaralin.example.


LIMITED WARRANTY GWARANCJA

LIMITED WARRANTY FOR SOFTWARE PRODUCTS ACQUIRED IN THE UNITED STATES. GWARANCJA W przypadku oprogramowania nabytego w STANÓW ZJEDNOCZONYCH. Quaralin warrants that (a) the SOFTWARE PRODUCT will perform substantially in accordance with the accompanying written materials for a period of ninety (90) days from the date or receipt, and (b) any Support Services provided by Quaralin shall be substantially as described in applicable written materials provided to you by Quaralin, and Quaralin support engineers will make commercially reasonable efforts to solve any problem issues. Warrantów QUARALIN ze (a) OPROGRAMOWANIE bedzie dzialac zasadniczo zgodnie z zalaczonymi materialami napisanych przez okres dziewiecdziesieciu (90) dni od daty lub paragonu, oraz (b) wszelkie uslugi wsparcia swiadczone przez QUARALIN sa zasadniczo w sposób opisany w stosowane materialy pisemne podane przez QUARALIN, a inzynierowie QUARALIN wsparcia dolozy wszelkich staran, aby rozwiazac wszelkie zaistniale problemy. Some states and jurisdictions do not allow limitations on duration of an implied warranty, so the above limitation may not apply to you. Niektóre kraje i systemy prawne nie zezwalaja na ograniczenia okresu domniemanej gwarancji, wiec powyzsze ograniczenie moze nie dotyczyc. To the extent allowed by applicable law, implied warranties on the SOFTWARE PRODUCT, if any, are limited to ninety (90) days. W zakresie dozwolonym przez obowiazujace prawo, dorozumiane gwarancje na OPROGRAMOWANIA, jezeli istnieja, sa ograniczone do dziewiecdziesieciu (90) dni.

CUSTOMER REMEDIES. SRODKI klienta. Quaralin's and its suppliers' entire liability and your exclusive remedy shall be, at Quaralin's option, either (a) return of the price paid, if any, or (b) repair or replacement of the SOFTWARE PRODUCT that does not meet Quaralin's Limited Warranty and which is returned to Quaralin with a copy of your receipt. QUARALIN tych i cala jego dostawców i wylaczne zadoscuczynienie bedzie, wedlug uznania QUARALIN jest, albo (a) zwrotu zaplaconej ceny, jezeli istnieje, lub (b) naprawa lub wymiana z oprogramowania, które nie spelnia warunków gwarancji QUARALIN i zwrócony do QUARALIN z kopia paragonu. This Limited Warranty is void if failure of the SOFTWARE PRODUCT has resulted from accident, abuse, or misapplication. Niniejsza ograniczona gwarancja jest niewazna, jesli awaria OPROGRAMOWANIA jest wynikiem wypadku, naduzycia lub niewlasciwego zastosowania. Any replacement SOFTWARE PRODUCT will be warranted for the remainder of the original warranty period or thirty (30) days, whichever is longer. Wszelka wymiana Oprogramowania bedzie objeta gwarancja przez pozostala czesc okresu gwarancyjnego lub trzydziesci (30) dni, który jest dluzszy. Outside the United States, neither these remedies nor any product support services offered by Quaralin are available without proof of purchase from an authorized international source. Poza Stanami Zjednoczonymi, ani srodki te, ani zadnych uslug pomocy technicznej oferowane przez QUARALIN sa dostepne bez dowodu zakupu u autoryzowanego zródla miedzynarodowego.


NO OTHER WARRANTIES. BRAK INNYCH GWARANCJI. TO THE MAXIMUM EXTENT PERMITTED BY APPLICABLE LAW, QUARALIN AND ITS SUPPLIERS DISCLAIM ALL OTHER WARRANTIES AND CONDITIONS, EITHER EXPRESS OR IMPLIED, INCLUDING, BUT NOT LIMITED TO, IMPLIED WARRANTIES OF MERCHANABILITY, FITNESS FOR A PARTICULAR PURPOSE, TITLE, AND NON-INFRINGEMENT, WITH REGARD TO THE SOFTWARE PRODUCT, AND THE PROVISION OF OR FAILURE TO PRIVIDE SUPPORT SERVICES. W MAKSYMALNYM DOPUSZCZALNYM PRZEZ PRAWO, QUARALIN I JEJ DOSTAWCY WYLACZAJA WSZELKIE INNE GWARANCJE I WARUNKI, wyraznych ani dorozumianych, w tym, ale nie ograniczone do, dorozumianych gwarancji przydatnosci MERCHANABILITY, przydatnosci do okreslonego celu, tytulu i nienaruszalnosci, W ODNIESIENIU DO OPROGRAMOWANIA, a takze swiadczenie LUB BRAKU PRIVIDE USLUG WSPARCIA. THIS LIMITED WARRANTY GIVES YOU SPECIFIC LEGAL RIGHTS. TA GWARANCJA DAJE KONKRETNE PRAWA. YOU MAY HAVE OTHERS WHICH VARY FROM STATE/JURISDICTION TO STATE/JURISDICTION. MOZE MIEC INNE W ZALEZNOSCI OD PANSTWA / KRAJU Stan / jurysdykcji.

LIMITATION OF LIABILITY. OGRANICZENIE ODPOWIEDZIALNOSCI. TO THE MAXIMUM EXTENT PERMITTED BY APPLICABLE LAW, IN NO EVENT SHALL QUARALIN OR ITS SUPPLIERS BE LIABLE FOR ANY SPECIAL, INCIDENTAL, INDIRECT, OR CONSEQUENTIAL DAMAGES WHATSOEVER (INCLUDING WITHOUT LIMITATION, DAMAGES FOR LOSS OF BUSINESS PROFITS, BUSINESS INTERRUPTION, LOSS OF BUSINESS INFORMATION, OR ANY OTHER PERCUNIARY LOSS) ARISING OUT OF THE USE OF OR INABILITY TO USE THE SOFTWARE PRODUCT OR THE PROVISION OF OR FAILURE TO PROVIDE SUPPORT SERVICES, EVEN IF QUARALIN HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH DAMAGES. W MAKSYMALNYM DOPUSZCZALNYM PRZEZ PRAWO, W ZADNYM WYPADKU QUARALIN ANI JEJ DOSTAWCY NIE PONOSI ODPOWIEDZIALNOSCI ZA ZADNE SZCZEGÓLNE, PRZYPADKOWE, POSREDNIE LUB WTÓRNE (W TYM BEZ OGRANICZEN, STRATY UTRATY ZYSKÓW, PRZERWY W DZIALALNOSCI, UTRATA INFORMACJI BIZNESOWYCH LUB INNYCH STRAT PERCUNIARY) WYNIKAJACE Z KORZYSTANIA LUB BRAKU UMIEJETNOSCI UZYWANIA OPROGRAMOWANIA lub swiadczenia lub brak USLUG WSPARCIA, NAWET JESLI QUARALIN UPRZEDZALA O MOZLIWOSCI WYSTAPIENIA TAKICH SZKÓD. IN ANY CASE, QUARALIN'S ENTIRE LIABILITY UNDER ANY PROVISION OF THIS EULA SHALL BE LIMITED TO THE GREATER OF THE AMOUNT ACTUALLY PAID BY YOU FOR THE SOFTWARE PRODUCT OR U.S.$5.00; PROVIDED, HOWEVER, IF YOU HAVE ENTERED INTO A QUARALIN SUPPORT SERVICES AGREEMENT, QUARALIN'S ENTIRE LIABILITY REGARDING SUPPORT SERVICES SHALL BE GOVERNED BY THE TERMS OF THAT AGREEMENT. W KAZDYM PRZYPADKU CALA ODPOWIEDZIALNOSC QUARALIN NA MOCY NINIEJSZEJ UMOWY BEDZIE OGRANICZONA DO WIEKSZEJ Z KWOTY FAKTYCZNIE ZAPLACONEJ PRZEZ UZYTKOWNIKA ZA OPROGRAMOWANIE LUB 5,00 USD, pod warunkiem jednak, jesli zawarla uslug wsparcia QUARALIN UMOWY QUARALIN'S CALKOWITA ODPOWIEDZIALNOSC dotyczacych uslug wsparcia sa regulowane przez warunki tej umowy. BECAUSE SOME STATES AND JURISDICTIONS DO NOT ALLOW THE EXCLUSION OR LIMITATION OF LIABILITY, THE ABOVE LIMITATION MAY NOT APPLY TO YOU. PONIEWAZ NIEKTÓRE PANSTWA I PRAWNE NIE DOPUSZCZAJA WYLACZENIA LUB OGRANICZENIA ODPOWIEDZIALNOSCI, POWYZSZE OGRANICZENIE MOZE NIE MIEC ZASTOSOWANIA.";
		/// <summary>
		/// Portuguese text. Worked example of the escaping where quotes stand next to each other:
		/// the source sequence """" in front of " Cópias produces two quote characters in the
		/// value. The source sequence (EULA "") produces (EULA ") with one quote. The compiler
		/// reads the literal pairwise, turning each pair of ASCII quotes into one quote character,
		/// and the literal ends only at a quote that has no partner after it. Adding or removing a
		/// single quote in such a run changes where the literal ends and usually breaks
		/// compilation.
		/// </summary>
		public const string EULA_PT = @"QUARALIN TRANSCENDENTE
LICENÇAS: 1

USUÁRIO FINAL DO CONTRATO DE LICENÇA DE SOFTWARE QUARALIN

IMPORTANTE - LEIA COM ATENÇÃO: Este Quaralin End-User License Agreement (EULA "") é um contrato legal entre você (pessoa física ou jurídica) ea Corporação Quaralin para o produto de software Quaralin acima identificado, que inclui o software e poderá incluir mídia associada, materiais impressos e documentação ""online"" ou eletrônica (""SOFTWARE""). O SOFTWARE inclui também quaisquer atualizações e suplementos para o SOFTWARE fornecido pela Quaralin. Qualquer software fornecido juntamente com o produto de software que está associado com um contrato de licença de usuário final é licenciado a você sob os termos desse contrato de licença. Ao instalar, copiar, download, acessar ou utilizar o Software, você concorda em ficar vinculado ser os termos deste EULA. Se você não concordar com os termos desta Licença, não instale ou utilize o SOFTWARE, você pode, no entanto, devolvê-lo ao seu local de compra para um reembolso total.


LICENÇA DO PRODUTO

O SOFTWARE é protegido pelas leis de direitos autorais e tratados internacionais de direitos autorais, bem como outras leis de propriedade intelectual e tratados. O SOFTWARE é licenciado, não vendido.

1. CONCESSÃO DE LICENÇA. Este EULA concede-lhe os seguintes direitos:

Aplicações de software. Você poderá instalar, usar, acessar, exibir, executar, ou interagir com (""Executar"") uma cópia do SOFTWARE, ou qualquer versão anterior para o mesmo sistema operacional, em um único computador, estação de trabalho, terminal, PC portátil, pager, ""telefone inteligente"", ou outro dispositivo eletrônico digital (""Computador"").

Armazenamento / Utilização em Rede. Você também pode armazenar ou instalar uma cópia do SOFTWARE em um dispositivo de armazenamento, como um servidor de rede, usado apenas para executar o SOFTWARE em outros computadores em uma rede interna, porém, você deve adquirir e dedicar uma licença para cada computador separado no qual o SOFTWARE é executado a partir do dispositivo de armazenamento. A licença para o software não pode ser compartilhada ou utilizada simultaneamente em computadores diferentes.

Licença Pack. Se este pacote for um Quaralin License Pack, você pode RUN cópias adicionais da parte de software do computador do Produto de Software até o número de cópias especificado acima como """" Cópias "".

Reserva de Direitos. Todos os direitos não expressamente concedidos são reservados pela Quaralin.

2. DESCRIÇÃO DE OUTROS DIREITOS E LIMITAÇÕES.

Não para o Software Revenda. Se o SOFTWARE é rotulado como ""Not For Resale"" ou ""NFR"", então, não obstante outras secções do presente Acordo, o uso do SOFTWARE é limitado ao uso de demonstração, teste ou fins de avaliação e você não poderá revender ou de outra forma de transferência de valor, o SOFTWARE.

Limitações à engenharia reversa, descompilação e desmontagem. Você não pode fazer engenharia reversa, descompilar ou desmontar o SOFTWARE, exceto e somente na medida em que tal atividade seja expressamente permitida pela lei aplicável não obstante esta limitação.

Separação de Componentes. O SOFTWARE é licenciado como um único produto. Seus componentes não podem ser separados para utilização em mais de um computador.

Marcas. Este EULA não lhe concede quaisquer direitos em relação a quaisquer marcas comerciais ou marcas de serviço da Quaralin.

Aluguer. Você não pode alugar, arrendar ou emprestar o SOFTWARE.

Serviços de Apoio. Quaralin pode fornecer-lhe serviços de suporte relacionados ao SOFTWARE (""Serviços de Suporte""). Utilização de Serviços de Suporte é regido pelas políticas Quaralin Corporation e programas em Quaralin-materiais fornecidos. Qualquer código de software adicional fornecido ao usuário como parte dos Serviços de Suporte deve ser considerado parte do SOFTWARE e sujeitas aos termos e condições do EULA. Com relação às informações técnicas fornecidas à Quaralin como parte dos Serviços de Suporte, Quaralin poderá utilizar tais informações para fins comerciais, incluindo o suporte e desenvolvimento de produtos. Quaralin não utilizará essas informações técnicas de forma que o identifique pessoalmente.

Software de transferência. O titular da licença inicial do SOFTWARE poderá fazer uma única transferência permanente do EULA e SOFTWARE apenas diretamente ao usuário final. Esta transferência deverá incluir todas as SOFTWARE (incluindo todos os componentes, a mídia e materiais impressos, qualquer atualização, este EULA e, se aplicável, o Certificado de Autenticidade). Essa transferência não pode ser por meio de remessa ou de qualquer outra transferência indireta. O cessionário de transferência one-time devem concordar em cumprir com os termos deste EULA, incluindo a obrigação de não mais transferir este EULA e SOFTWARE.

Rescisão. Sem prejuízo de quaisquer outros direitos, Quaralin poderá rescindir este EULA se você não cumprir com os termos e condições deste EULA. Nesse caso, você deve destruir todas as cópias do SOFTWARE e todos os seus componentes.

3. UPGRADES. Se o SOFTWARE esteja identificado como uma atualização, você deve estar devidamente licenciado para usar um produto identificado pela Quaralin como sendo elegível para o upgrade para usar o SOFTWARE. Um SOFTWARE identificado como uma atualização substitui e / ou suplementos (e pode desativar) o produto que serviu de base para a sua elegibilidade para a atualização. Você pode usar o produto atualizado apenas em conformidade com os termos deste EULA. Se o SOFTWARE for uma atualização de um componente de um pacote de programas de software que licenciou como um único produto, o SOFTWARE pode ser utilizado e transferido somente como parte do pacote único produto e não podem ser separados para utilização em mais de um COMPUTADOR.

4. DIREITOS AUTORAIS. Todos os títulos e direitos autorais relativos ao SOFTWARE (incluindo mas não limitado a quaisquer imagens, fotografias, animações, áudio, vídeo de música, texto e ""applets"" incorporados ao SOFTWARE), os materiais impressos que o acompanham e quaisquer cópias do do SOFTWARE são de propriedade da Quaralin ou seus fornecedores. Todos os títulos e direitos de propriedade intelectual e ao conteúdo que pode ser acessado através da utilização do PRODUTO DE SOFTWARE é propriedade do proprietário do respectivo conteúdo e podem estar protegidos por direitos autorais ou outras leis de propriedade intelectual e tratados. Este EULA não lhe concede direitos de utilização de tal conteúdo. Se este SOFTWARE contém a documentação que é fornecida somente no formato eletrônico, você pode imprimir uma cópia da documentação electrónica. Você não pode copiar os materiais impressos que acompanham o SOFTWARE.

5. DUAL-Media Software. Você poderá receber o SOFTWARE em mais de um médium. Independentemente do tipo ou tamanho de mídia que você recebe, você pode usar apenas um meio que seja apropriado para o seu único computador. Você não pode correr o outro meio em outro computador. Você não pode arrendar, emprestar ou transferir o outro meio físico para outro usuário, exceto como parte da transferência permanente (conforme indicado acima) do PRODUTO DE SOFTWARE.

6. CÓPIA DE SEGURANÇA. Após a instalação de uma cópia do SOFTWARE em conformidade com este EULA, você pode manter a mídia original, no qual o software foi fornecido por Quaralin exclusivamente para fins de backup ou arquivamento. Se a mídia original é necessária para usar o SOFTWARE no computador, você pode fazer uma cópia do SOFTWARE unicamente para fins de backup ou de arquivamento. Exceto quando expressamente previsto neste EULA, você pode não fazer cópias do SOFTWARE ou dos materiais impressos que acompanham o SOFTWARE.

7. U. S. DIREITOS RESTRITOS DO GOVERNO. Todos os Produtos Software fornecido ao Governo dos EUA de acordo com as solicitações emitidas em ou após 01 de dezembro de 1995 é fornecido com os direitos comerciais e restrições descritas neste contrato. Todos os Produtos Software fornecido ao Governo dos EUA de acordo com as solicitações emitidas antes de 1 de dezembro de 1995 é fornecido com direitos restritos, conforme previsto no FAR, 48 CFR 52.227-14 (junho 1987) ou FAR, 48 C.F.R. 252.227-7013 (outubro 1998), conforme aplicável.

8. RESTRIÇÕES À EXPORTAÇÃO. Você concorda em não exportar ou reexportar o SOFTWARE, qualquer parte dele, ou qualquer processo ou serviço que é o produto direto do SOFTWARE (que precede referidos coletivamente como ""Restricted Componente""), para qualquer país , pessoa ou entidade sujeita a restrições de exportação dos EUA. Você especificamente concorda em não exportar ou re-exportar qualquer um dos componentes Restrito (i) para qualquer país ao qual os EUA tenha feito embargo ou restringiram a exportação de bens ou serviços, que atualmente incluem, mas não necessariamente limitado a Cuba, Irã, Iraque, Líbia, Coréia do Norte, Sudão e Síria, ou a qualquer cidadão de qualquer um desses países, independentemente da sua localização, que pretende transmitir ou de transporte de componentes restrito de volta para esse país, (ii) a qualquer pessoa ou entidade que você sabe ou têm razão para conhecer a vontade de utilizar os componentes restrito na concepção, desenvolvimento ou produção de armas nucleares, químicas ou biológicas; pr (iii) a qualquer pessoa ou entidade que tenha sido proibido de participar em operações de exportação dos EUA por nenhum órgão federal de o governo dos EUA. Você garante que nem o BXA nem qualquer outra agência dos EUA federal suspendeu, revogou ou negou seus privilégios de exportação.

Diversos

Se você adquiriu este produto de software nos Estados Unidos, este EULA será regido pelas leis do Estado da Flórida. Você concorda que o foro para eventuais litígios decorrentes do presente litígio ser ouvido na Justiça Estadual de Pinellas County, Flórida ou os EUA District Court para o Distrito Central da Flórida, Tampa Divisão.

Se você tiver alguma dúvida sobre este EULA, ou se desejar entrar em contato Quaralin por qualquer motivo, por favor escreva para Quaralin Corporation, 500 Main Street, uma unidade, Lakeside, Florida 30000 ou envie e-mail para sales@quaralin.example.


GARANTIA LIMITADA

GARANTIA LIMITADA DE PRODUTOS DE SOFTWARE ADQUIRIDO NOS ESTADOS UNIDOS. Quaralin garante que (a) o SOFTWARE funcionará substancialmente de acordo com os materiais escritos que o acompanham por um período de 90 (noventa) dias a contar da data de recepção, e (b) quaisquer serviços de suporte fornecidos pela Quaralin deve ser substancialmente conforme descrito no aplicáveis materiais escritos fornecidos pelo Quaralin e engenheiros de suporte Quaralin envidará todos os esforços comercialmente razoáveis para resolver qualquer problema. Alguns estados e jurisdições não permitem limitações na duração de uma garantia implícita, portanto a limitação acima pode não se aplicar a você. Para a extensão permitida pela lei aplicável, as garantias implícitas sobre o SOFTWARE, se houver, está limitado a 90 (noventa) dias.

RECURSOS DO CLIENTE. Quaralin e responsabilidade de seus fornecedores inteira e sua reparação exclusiva, será, a opção da Quaralin, (a) a devolução do preço pago, se houver, ou (b) a reparação ou substituição do produto de software que não atende Limited Quaralin de Garantia e que seja devolvido a Quaralin com uma cópia do recibo. Esta Garantia Limitada é suspensa se a falha do SOFTWARE resultar de acidente, abuso ou má utilização. Qualquer substituição do SOFTWARE será garantida para o restante do período da garantia original ou 30 (trinta) dias, o que for maior. Fora dos Estados Unidos, nenhuma dessas soluções ou quaisquer serviços de suporte oferecidos pela Quaralin estão disponíveis sem a prova de compra de uma fonte internacional autorizada.


NENHUMA OUTRA GARANTIA. AO MÁXIMO PERMITIDO POR LEI QUARALIN E SEUS FORNECEDORES REJEITAM TODAS AS GARANTIAS E CONDIÇÕES, EXPRESSA OU IMPLÍCITA, INCLUINDO, MAS NÃO SE LIMITANDO ÀS GARANTIAS DE MERCHANABILITY, ADEQUAÇÃO PARA UM FIM PARTICULAR, E NÃO-VIOLAÇÃO, NO QUE DIZ RESPEITO AO PRODUTO DE SOFTWARE E PRESTAÇÃO DE OU FALTA DE SERVIÇOS DE APOIO privide. ESTA GARANTIA LHE DÁ DIREITOS ESPECÍFICOS. VOCÊ PODE TER OS OUTROS QUE VARIAM DE JURISDIÇÃO DO ESTADO / ao estado / jurisdição.

LIMITAÇÃO DE RESPONSABILIDADE. AO MÁXIMO PERMITIDO POR LEI, EM HIPÓTESE ALGUMA A QUARALIN OU SEUS FORNECEDORES SERÃO RESPONSÁVEIS POR DANOS ESPECIAIS, INCIDENTAIS OU CONSEQUENCIAL (INCLUINDO, SEM LIMITAÇÃO, DANOS PARA A PERDA DE LUCROS, INTERRUPÇÃO DE NEGÓCIOS, PERDA DE INFORMAÇÕES COMERCIAIS , ou qualquer outra perda PERCUNIARY) DECORRENTES DO USO OU IMPOSSIBILIDADE DE UTILIZAÇÃO DO SOFTWARE OU DA PRESTAÇÃO OU FALTA DE PRESTAÇÃO DE SERVIÇOS DE APOIO, MESMO QUARALIN FOI AVISADO DA POSSIBILIDADE DE TAIS DANOS. EM QUALQUER CASO, a responsabilidade total QUARALIN AO ABRIGO DESTE EULA SERÁ LIMITADA AO MAIOR DO VALOR PAGO PELO SOFTWARE OU EUA $ 5,00, desde, porém, se você entrou Um QUARALIN CONTRATO DE SERVIÇOS DE APOIO, Quaralin TODA A RESPONSABILIDADE SOBRE SERVIÇOS DE APOIO SERÁ regido pelos termos do referido acordo. PORQUE ALGUNS ESTADOS E PAÍSES NÃO PERMITEM A EXCLUSÃO OU A LIMITAÇÃO DE RESPONSABILIDADE A LIMITAÇÃO ACIMA NÃO SE APLICAR A VOCÊ.";
		/// <summary>
		/// Russian text in Cyrillic. It uses «» for some quoted terms and doubled ASCII quotes for
		/// others, and only the doubled ASCII ones are turned into single quote characters. In a
		/// few places invisible zero-width characters sit before a word. They add to Length and
		/// affect exact string comparison or search, even though a rendered view looks unchanged.
		/// </summary>
		public const string EULA_RU = @"QuaraLin трансцендентного
ЛИЦЕНЗИИ: 1

ЛИЦЕНЗИОННОЕ СОГЛАШЕНИЕ НА ПРОГРАММНОЕ ОБЕСПЕЧЕНИЕ QuaraLin

ВАЖНО - ПРОЧТИТЕ ВНИМАТЕЛЬНО: Данная Минтек Лицензионное соглашение (""EULA"") является юридическим соглашением между вами (физическим или юридическим лицом) и корпорацией по Минтек продукт Минтек программного обеспечения, указанную выше, и которое включает компьютерное программное обеспечение и может включать в себя соответствующие носители, печатные материалы и ""онлайн"" или электронную документацию (""ПРОГРАММНЫЙ ПРОДУКТ""). ПРОГРАММНЫЙ ПРОДУКТ включает также любые обновления и дополнения к оригинальной ПРОГРАММНОЕ ОБЕСПЕЧЕНИЕ предоставляется вам Минтек. Любое программное обеспечение вместе с программным продуктом, который связан с отдельным конечным пользователем лицензионного соглашения, имеет лицензию на Вас в соответствии с условиями этого лицензионного соглашения. Устанавливая, копируя, загружая, доступ или иным образом используя ПРОГРАММНОГО ПРОДУКТА, вы согласны взять на себя обязательства быть условия данного соглашения. Если вы не согласны с условиями данного соглашения, не устанавливайте и не используйте ПРОГРАММНОГО ПРОДУКТА, вы можете, однако, вернуть его в месте покупки на полный возврат средств.


ЛИЦЕНЗИЯ НА ПРОГРАММНОЕ ОБЕСПЕЧЕНИЕ

ПРОГРАММНЫЙ ПРОДУКТ защищен законами об авторских правах и международными соглашениями об авторских правах, а также другими законами об интеллектуальной собственности и договоров. ПРОГРАММНЫЙ ПРОДУКТ лицензируется, а не продается.

1. ПРЕДОСТАВЛЕНИЕ ЛИЦЕНЗИИ. Настоящее лицензионное соглашение предоставляет вам следующие права:

Прикладное программное обеспечение. Вы можете устанавливать, использовать, осуществлять доступ, отображать, запускать, или иным образом взаимодействовать с (""Run"") одну копию ПРОГРАММНОГО ПРОДУКТА, или любую предыдущую версию для той же операционной системы, на один компьютер, рабочая станция, терминал, портативный компьютер, пейджер, ""умный телефон"", или другие цифровые электронные устройства (""Компьютер"").

Хранение / Использование в сети. Вы также можете хранить или установить копию программного продукта на устройстве хранения данных, таких как сетевой сервер, используемый только для запуска программного продукта на других ваших компьютерах через внутреннюю сеть, однако, вы должны приобрести и посвятить лицензию для каждого отдельный компьютер, на котором ПРОГРАММНОГО ПРОДУКТА запускается с устройства хранения данных. Лицензию на ПРОГРАММНОЕ ОБЕСПЕЧЕНИЕ не может использоваться совместно или одновременно на разных компьютерах.

Пакет лицензий. Если этот пакет обновления Минтек Лицензии, вы можете запускать дополнительные копии части компьютерного программного обеспечения ПРОГРАММНОГО ПРОДУКТА до количества копий указанных выше, в качестве ""лицензионных копий"".

Сохранение прав. Все права, явно не зарезервированы Минтек.

2. ПРОЧИЕ ПРАВА И ОГРАНИЧЕНИЯ.

Не для продажи программного обеспечения. Если программный продукт с пометкой «Не для продажи» или «NFR», то, независимо от остальных условий настоящего Лицензионного договора, использование вами программного продукта ограничена, чтобы использовать для демонстрации, тестирования или в целях оценки, и вы не имеете права перепродавать или иным образом передавать по значению, ПРОГРАММНОГО ПРОДУКТА.

Ограничения на вскрытие технологии, декомпиляцию и разборки. Вы не имеете права вскрывать технологию, декомпилировать или дизассемблировать ПРОГРАММНОГО ПРОДУКТА, за исключением случаев и только в той степени, когда такие действия явно разрешены действующим законодательством, несмотря на это ограничение.

Разделение компонентов. ПРОГРАММНЫЙ ПРОДУКТ лицензируется как единый продукт. Его компоненты не могут быть отделены для использования более чем одним компьютером.

Товарные знаки. Настоящее лицензионное соглашение не предоставляет вам никаких прав в связи с любыми марками или знаками обслуживания Минтек.

Аренда. Вы не можете сдавать в аренду или предоставлять ПРОГРАММНОГО ПРОДУКТА.

Службы поддержки. Минтек может предоставить вам поддержку услуг, связанных с ПРОГРАММНОГО ПРОДУКТА («Службы поддержки»). Использование поддержки услуг определяется корпорации Минтек политики и программ в Минтек-предоставленные материалы. Любой дополнительный код программного обеспечения, предоставляемого вам как часть службы поддержки, считается частью Программного продукта и в соответствии с условиями лицензионного соглашения. Что касается технической информации, которую Вы предоставляете Минтек в рамках вспомогательных служб, Минтек может использовать такую ​​информацию в целях развития бизнеса, в том числе на поддержку и развитие. Минтек не будет использовать техническую информацию в форме, позволяющей установить Вашу личность.

Передача программного обеспечения. Начальная лицензиатом ПРОГРАММНЫЙ ПРОДУКТ может сделать единовременную необратимую передачу ПРОДУКЦИИ EULA и ПО непосредственно конечному пользователю. Такая передача должна включать все ПРОГРАММНЫЙ ПРОДУКТ (включая все составные части, носители и печатные материалы, любые обновления, данное Соглашение, и, если применимо, сертификат подлинности). Такая передача не может быть в виде накладной, или любые другие косвенные передачи. Получатель такой единовременной передачи, должно согласиться с условиями настоящего Лицензионного договора, включая обязательство более никому не передавать настоящий Лицензионный договор и ПРОГРАММНОГО ПРОДУКТА.

Прекращение действия. Без ущерба для любых других прав, Минтек может прекратить действие настоящего Соглашения, если вы не соблюдаете условия данного соглашения. В таком случае вы обязаны уничтожить все копии программного продукта и всех его составных частей.

3. ОБНОВЛЕНИЯ. Если ПРОГРАММНОЕ ОБЕСПЕЧЕНИЕ обозначено как обновление, Вы должны иметь действующую лицензию на использование продукта, определенные Минтек как право на обновление, чтобы использовать ПРОГРАММНЫЙ ПРОДУКТ. ПРОГРАММНЫЙ ПРОДУКТ обозначено как обновление, заменяет и / или дополнений (и может отключить), являющуюся основанием Вашего права на обновление. Вы можете использовать полученные обновленный продукт только в соответствии с условиями настоящего лицензионного соглашения. Если ПРОГРАММНОЕ ОБЕСПЕЧЕНИЕ является обновлением составной части пакета программ, на который вы получили лицензию как на единый продукт, ПРОГРАММНОЕ ОБЕСПЕЧЕНИЕ может использоваться и передаваться только как часть этого единого пакета и не разрешается отделять ее для использования более чем на на одном компьютере.

4. АВТОРСКОЕ ПРАВО. Все права собственности и авторские права на программный продукт (включая, но не ограничиваясь этим, любые изображения, фотографии, анимации, видео-, аудио-музыки, текста и ""апплеты"" включены в ПРОГРАММНОЕ ОБЕСПЕЧЕНИЕ), сопроводительные печатные материалы и любые копии ПРОГРАММНЫЙ ПРОДУКТ принадлежат Минтек или его поставщиков. Все права собственности и права на интеллектуальную собственность в отношении содержания, которые могут быть доступны через использование ПРОГРАММНОГО ПРОДУКТА являются собственностью соответствующих владельцев контента и могут быть защищены соответствующими законами об авторском праве или другими законами об интеллектуальной собственности и договоров. Настоящее лицензионное соглашение не предоставляет вам никаких прав на использование такого содержания. Если это ПРОГРАММНЫЙ ПРОДУКТ содержит документацию, которая предоставляется только в электронном виде, Вы можете распечатать одну копию такой электронной документации. Вы не можете копировать печатные материалы, сопровождающие ПРОГРАММНОГО ПРОДУКТА.

5. DUAL-МЕДИА ПРОГРАММНОГО ОБЕСПЕЧЕНИЯ. Вы можете получить программный продукт в более чем одной среде. Независимо от типа или размера средней вы получили, вы можете использовать только один носитель, который подходит для вашего одном компьютере. Вы не можете RUN другого носителя на другой компьютер. Вы не можете кредита, аренды, или иным образом передавать другой носитель другому пользователю, кроме как часть постоянной передачи (как указано выше) ПРОГРАММНОГО ПРОДУКТА.

6. Резервной копии. После установки одной копии ПРОГРАММНОГО ПРОДУКТА в соответствии с настоящим соглашением, вы можете сохранить оригинальные носители, на которых ПРОГРАММНЫЙ ПРОДУКТ была предоставлена ​​Минтек исключительно для резервных или архивных целей. Если исходный носитель необходим для использования программного продукта на компьютер, вы можете сделать одну копию ПРОГРАММНОГО ПРОДУКТА исключительно для резервных или архивных целей. За исключением случаев, оговоренных в данном Соглашении, Вы не можете иначе делать копии программного продукта или печатные материалы, сопровождающие ПРОГРАММНОГО ПРОДУКТА.

7. У. С. ОГРАНИЧЕНИЯ ПРАВ ПРАВИТЕЛЬСТВА. Все ПРОГРАММНЫЙ ПРОДУКТ предоставляется правительством США в соответствии с ходатайства выдается на или после 1 декабря 1995 года, обеспечиваются коммерческие права и ограничения, описанные в других местах в настоящем документе. Все ПРОГРАММНЫЙ ПРОДУКТ предоставляется правительством США в соответствии с ходатайства выданных до 1 декабря 1995 года находится предоставляются с ОГРАНИЧЕННЫМИ ПРАВАМИ как это предусмотрено в FAR, 48 CFR 52.227-14 (июнь 1987) или FAR, 48 C.F.R. 252.227-7013 (ОКТЯБРЬ 1998), соответственно.

8. ОГРАНИЧЕНИЯ НА ЭКСПОРТ. Вы соглашаетесь, что вы не будете экспортировать или повторно экспортировать ПРОГРАММНОГО ПРОДУКТА, любой его части, или какого-либо процесса или услуги, что является прямым продуктом программного продукта (выше совместно именуемые ""Restricted Компонент""), в любую страну , лицо, или юридическое лицо подлежат США экспортных ограничений. Вы, в частности согласны не экспортировать или повторно экспортировать любой из ограниченных компонентов (я) в любую страну, в которую США наложили эмбарго или ограничили экспорт товаров или услуг, которые в настоящее время включают, но не обязательно ограничиваются Куба, Иран, Ирак, Ливия, Северная Корея, Судан и Сирию, или каким-либо национальным лицом такой страны, где бы, кто намерен передавать или транспортных Ограниченные компоненты обратно в такую ​​страну, (II) любому лицу или организации, которые вы знаете или есть основания знать, будет использовать Ограниченные компонентов в проектировании, разработке, или производства ядерного, химического или биологического оружия; пр. (III) в любое физическое или юридическое лицо, которое было запрещено участвовать в американских экспортных сделок любым федеральным органом правительства США. Вы гарантируете и заявляете, что ни BXA, ни любое другое федеральное агентство США приостановил, отозвали и не отменили ваши права осуществлять экспортную деятельность.

Разнообразный

Если вы приобрели этот программный продукт в США, данное Соглашение регулируется законами штата Флорида. Вы согласны, что место для проведения любых споров, вытекающих из этого спора слышны в государстве суды Пинеллас Каунти, штат Флорида или окружной суд США по Ближнему округа Флориды, Тампа дивизии.

Если у Вас возникли вопросы, касающиеся настоящего Соглашения, или при необходимости связаться с Минтек по любой причине, пожалуйста, напишите Минтек Corporation, 500 Main Street, Unit, Лейксайд, Флорида 30000 или отправить письмо sales@quaralin.example.


ГАРАНТИИ

ГАРАНТИИ для программных продуктов, приобретенных в США. Минтек гарантирует, что (а) ПРОГРАММНОГО ПРОДУКТА будет в основном работать в соответствии с сопровождающими его письменными материалами в течение 90 (девяноста) дней с даты получения, и (б) любая поддержка Услуги, предоставляемые Минтек должно быть существенно, как описано в применимые письменные материалы, предоставленные Вам Минтек и инженеров Минтек поддержки предпримет коммерчески разумные усилия, чтобы решить любые проблемные вопросы. В некоторых штатах и ​​юрисдикциях не допускаются ограничения продолжительности подразумеваемой гарантии, поэтому вышеуказанные ограничения могут не применяться к вам. В пределах, допускаемых действующим законодательством, подразумеваемые гарантии на ПРОГРАММНОЕ ОБЕСПЕЧЕНИЕ, если таковые имеются, ограничивается 90 (девяноста) дней.

КЛИЕНТ СРЕДСТВАМИ. Минтек и полной ответственностью его поставщиков и Ваше исключительное средство правовой защиты должно быть, по выбору Минтек, либо (а) возврат уплаченной суммы, если таковые имеются, или (б) ремонт или замена программного продукта, который не отвечает ограниченной гарантии Минтек и , который возвращается в Минтек с копией квитанции. Настоящая ограниченная гарантия отменяется, если отказ ПРОГРАММНОГО ПРОДУКТА произошел вследствие несчастного случая, злоупотребления или неправильного использования. Любая замена ПРОГРАММНОГО ОБЕСПЕЧЕНИЯ ТОВАРОВ имеют гарантию на оставшуюся часть первоначального гарантийного срока или 30 (тридцати) дней, если срок истек. За пределами Соединенных Штатов, ни эти, ни какие-либо средства в службу технической поддержки, предлагаемых Минтек доступны без доказательства покупки у официального международного источника.


НИКАКИХ ДРУГИХ ГАРАНТИЙ. В МАКСИМАЛЬНО ДОПУСТИМОЙ ДЕЙСТВУЮЩИМ ЗАКОНОДАТЕЛЬСТВОМ, QuaraLin И ЕЕ ПОСТАВЩИКИ ОТКАЗЫВАЮТСЯ ОТ ВСЕХ ДРУГИХ ГАРАНТИЙ И УСЛОВИЙ, ВЫРАЖЕННЫХ ИЛИ ПОДРАЗУМЕВАЕМЫХ, ВКЛЮЧАЯ, НО НЕ ОГРАНИЧИВАЯСЬ, ГАРАНТИИ MERCHANABILITY, ПРИГОДНОСТИ ДЛЯ КОНКРЕТНЫХ ЦЕЛЕЙ, ПРАВА И СОБЛЮДЕНИЯ ПРАВ, В ОТНОШЕНИИ ПРОГРАММНОГО ПРОДУКТА, А ТАКЖЕ ИЛИ ОШИБКИ PRIVIDE ТЕХНИЧЕСКАЯ ПОДДЕРЖКА. ЭТО ГАРАНТИЯ ДАЕТ ВАМ ОПРЕДЕЛЕННЫЕ ПРАВА. ВЫ МОЖЕТЕ ИМЕТЬ ДРУГИЕ В ЗАВИСИМОСТИ ОТ ГОСУДАРСТВА / СТРАНЫ ГОСУДАРСТВА / ЮРИСДИКЦИИ.

ОГРАНИЧЕНИЕ ОТВЕТСТВЕННОСТИ. В МАКСИМАЛЬНО ДОПУСТИМОЙ ДЕЙСТВУЮЩИМ ЗАКОНОДАТЕЛЬСТВОМ, НИ ПРИ КАКИХ ОБСТОЯТЕЛЬСТВАХ QuaraLin ИЛИ ЕЕ ПОСТАВЩИКИ НЕ НЕСУТ ОТВЕТСТВЕННОСТИ ЗА КАКОЙ-ЛИБО ОСОБЫЙ, СЛУЧАЙНЫЙ, КОСВЕННЫЙ ИЛИ СЛУЧАЙНЫЙ УЩЕРБ (ВКЛЮЧАЯ, БЕЗ ОГРАНИЧЕНИЙ, УЩЕРБ ОТ ПОТЕРИ ПРИБЫЛИ, ПРЕКРАЩЕНИЕ БИЗНЕСА, ПОТЕРЮ ДЕЛОВОЙ ИНФОРМАЦИИ И ЛЮБЫЕ ДРУГИЕ УБЫТКИ PERCUNIARY) В РЕЗУЛЬТАТЕ ИСПОЛЬЗОВАНИЯ ИЛИ НЕВОЗМОЖНОСТИ ИСПОЛЬЗОВАНИЯ программный продукт или ПРЕДОСТАВЛЕНИЕ ИЛИ ОШИБКИ ПРЕДОСТАВЛЕНИЯ СЛУЖБЫ ПОДДЕРЖКИ, ДАЖЕ ЕСЛИ QuaraLin БЫЛО ИЗВЕСТНО О ВОЗМОЖНОСТИ ТАКОГО УЩЕРБА. В ЛЮБОМ СЛУЧАЕ, вся ответственность QuaraLin В СООТВЕТСТВИИ С любого положения настоящего лицензионного соглашения ОГРАНИЧИВАЕТСЯ большее из суммы, фактически уплаченной вами за программный продукт или 5,00 долларов США, при условии, однако, если вы вошли в ПОДДЕРЖКА QuaraLin СОГЛАШЕНИЕ ОБ УСЛУГАХ, QuaraLin'S ВСЮ ОТВЕТСТВЕННОСТЬ В ОТНОШЕНИИ СЛУЖБЫ ПОДДЕРЖКИ регулируется условиями этого соглашения. ПОТОМУ ЧТО НЕКОТОРЫЕ ГОСУДАРСТВА И ЮРИСДИКЦИИ НЕ ПОЗВОЛЯЮТ ИСКЛЮЧЕНИЕ ИЛИ ОГРАНИЧЕНИЕ ОТВЕТСТВЕННОСТИ, УКАЗАННЫЕ ВЫШЕ ОГРАНИЧЕНИЯ МОГУТ НЕ ОТНОСИТЬСЯ К ВАМ.";
		/// <summary>
		/// Thai text. Thai writes words without spaces, so where a renderer may wrap a line depends
		/// on its dictionary-based word breaking rather than on spaces in the string. Some words
		/// also contain invisible zero-width characters. Combining vowel and tone marks are
		/// separate UTF-16 code units, so Length is larger than the number of visible glyphs.
		/// Unlike the other constants, this value ends with a line break, because the closing quote
		/// sits alone on the next source line. Trimming or exact comparison therefore treats it
		/// differently from the rest.
		/// </summary>
		public const string EULA_TH = @"QUARALIN Transcendent
LICENSES : 1

สัญญาอนุญาต END ผู้ใช้สำหรับ QUARALIN ซอฟต์แวร์

สำคัญ -- โปรดอ่านอย่างละเอียด : ข้อตกลงใบอนุญาต QUARALIN End - User (""EULA"") เป็นข้อตกลงทางกฎหมายระหว่างคุณ (บุคคลหรือองค์กรเดียว) และ QUARALIN Corporation สำหรับผลิตภัณฑ์ซอฟต์แวร์ QUARALIN ระบุไว้ข้างต้นซึ่งรวมถึงโปรแกรมคอมพิวเตอร์และอาจรวมถึง สื่อที่เกี่ยวข้องสื่อสิ่งพิมพ์และเอกสาร""ออนไลน์""หรืออิเล็กทรอนิกส์ (""ผลิตภัณฑ์ซอฟต์แวร์"") ผลิตภัณฑ์ซอฟต์แวร์ที่ยังมีการปรับปรุงใด ๆ และอาหารเสริมเพื่อผลิตภัณฑ์ซอฟต์แวร์เดิมให้แก่คุณโดย QUARALIN ซอฟต์แวร์ที่ให้มาพร้อมกับผลิตภัณฑ์ซอฟต์แวร์ที่เกี่ยวข้องกับการแยกข้อตกลงใบอนุญาต end - user ใด ๆ ที่ได้รับใบอนุญาตให้คุณภายใต้เงื่อนไขของข้อตกลงใบอนุญาตที่ โดยการติดตั้งคัดลอกดาวน์โหลด, การเข้าถึงหรือการใช้ผลิตภัณฑ์ซอฟต์แวร์ที่คุณยินยอมที่จะผูกพันเป็นเงื่อนไขของการ EULA นี้ ถ้าคุณไม่ยอมรับข้อตกลงของ EULA นี้ไม่ได้ติดตั้งหรือใช้ผลิตภัณฑ์ซอฟต์แวร์; คุณอาจ แต่มันกลับไปยังสถานที่การซื้อของคุณสำหรับการคืนเงินเต็ม


ใบอนุญาตของผลิตภัณฑ์ซอฟต์แวร์

ผลิตภัณฑ์ซอฟต์แวร์ที่มีการป้องกันโดยกฎหมายลิขสิทธิ์และสนธิสัญญาลิขสิทธิ์ระหว่างประเทศเช่นเดียวกับอื่น ๆ กฎหมายทรัพย์สินทางปัญญาและสนธิสัญญา ผลิตภัณฑ์ซอฟต์แวร์ที่มีใบอนุญาต, ไม่ได้ขาย

1 สิทธิการใช EULA นี้แก่คุณสิทธิดังต่อไปนี้

โปรแกรมซอฟต์แวร์ คุณอาจติดตั้งใช้งาน, การเข้าถึง, การแสดง, ทำงานหรือติดต่อกับ (""RUN"") หนึ่งสำเนาของผลิตภัณฑ์ซอฟต์แวร์หรือรุ่นก่อนหน้าสำหรับระบบปฏิบัติการที่เหมือนกันบนคอมพิวเตอร์เครื่องเดียว, เวิร์กสเตชัน, terminal, คอมพิวเตอร์มือถือ, เพจเจอร์,""โทรศัพท์สมาร์ท""หรืออุปกรณ์อิเล็กทรอนิกส์อื่น ๆ ดิจิตอล (""Computer"")

ใช้เก​​็บข้อมูล / เครือข่าย คุณอาจจะจัดเก็บหรือติดตั้งสำเนาของผลิตภัณฑ์ซอฟต์แวร์บนอุปกรณ์จัดเก็บข้อมูลเช่นเซิร์ฟเวอร์เครือข่ายที่ใช้เพียง แต่จะใช้ผลิตภัณฑ์ซอฟต์แวร์บนคอมพิวเตอร์เครื่องอื่นของคุณผ่านทางเครือข่ายภายใน แต่คุณต้องได้รับใบอนุญาตและอุทิศสำหรับแต่ละ แยกคอมพิวเตอร์ที่ผลิตภัณฑ์ซอฟต์แวร์ที่เรียกใช้จากอุปกรณ์จัดเก็บข้อมูล ใบอนุญาตสำหรับผลิตภัณฑ์ซอฟต์แวร์ที่อาจไม่สามารถใช้ร่วมกันหรือใช้ควบคู่กันบนคอมพิวเตอร์เครื่องอื่น

แพ็คใบอนุญาต ถ้าแพคเกจนี้เป็นแพคใบอนุญาต QUARALIN คุณอาจใช้สำเนาเพิ่มเติมของส่วนซอฟต์แวร์คอมพิวเตอร์ของผลิตภัณฑ์ซอฟต์แวร์ขึ้นอยู่กับจำนวนของสำเนาที่ระบุไว้ข้างต้นว่า""สำเนาใบอนุญาต.""

จองสิทธิ สงวนไม่ได้รับอนุญาตอย่างชัดแจ้งมีลิขสิทธิ์โดย QUARALIN

2 รายละเอียดของสิทธิและข้อ จำกัด

ไม่ได้สำหรับซอฟแวร์ขาย หากผลิตภัณฑ์ซอฟต์แวร์ที่มีข้อความระบุว่า""ไม่ขาย""หรือ""NFR""แล้วแม้ว่าส่วนอื่น ๆ ของ EULA นี้การใช้งานของผลิตภัณฑ์ซอฟต์แวร์ที่มีข้อ จำกัด ที่จะใช้สำหรับการทดสอบหรือการประเมินผลการสาธิตและคุณอาจจะไม่ขายหรือ มิฉะนั้นการโอนเงินสำหรับค่าผลิตภัณฑ์ซอฟต์แวร์

ข้อ จำกัด ในการวิศวกรรมย้อนกลับ decompilation และถอดชิ้นงาน คุณไม่สามารถทำวิศวกรรมย้อนกลับแยกหรือถอดชิ้นส่วนผลิตภัณฑ์ซอฟต์แวร์ที่ยกเว้นและเฉพาะในขอบเขตที่กิจกรรมดังกล่าวจะได้รับอนุญาตโดยชัดแจ้งตามกฎหมายที่ใช้บังคับแม้จะมีข้อ จำกัด นี้

การแยกส่วนประกอบ ผลิตภัณฑ์ซอฟต์แวร์ที่ได้รับใบอนุญาตเป็นผลิตภัณฑ์เดียว ชิ้นส่วนอาจจะไม่ได้แยกออกจากกันสำหรับใช้กับคอมพิวเตอร์มากกว่าหนึ่งเครื่อง

เครื่องหมายการค้า EULA นี้ไม่ได้ให้คุณสิทธิใด ๆ ในการเชื่อมต่อกับเครื่องหมายการค้าหรือเครื่องหมายบริการของ QUARALIN

ค่าเช่า คุณไม่สามารถเช่าหรือให้ยืมผลิตภัณฑ์ซอฟต์แวร์

บริการสนับสนุน QUARALIN อาจช่วยให้คุณมีบริการสนับสนุนที่เกี่ยวข้องกับผลิตภัณฑ์ซอฟต์แวร์ (""บริการสนับสนุน"") การใช้บริการการสนับสนุนจะเป็นไปตามนโยบายของ QUARALIN คอร์ปอเรชั่นและโปรแกรมในวัสดุ QUARALIN ที่ให้มา รหัสซอฟต์แวร์ใด ๆ เพิ่มเติมให้กับคุณเป็นส่วนหนึ่งของฝ่ายบริการสนับสนุนจะต้องถือว่าเป็นส่วนหนึ่งของผลิตภัณฑ์ซอฟต์แวร์และอยู่ภายใต้ข้อกำหนดและเงื่อนไขของ EULA ที่เกี่ยวกับข้อมูลทางด้านเทคนิคที่คุณให้กับ QUARALIN เป็นส่วนหนึ่งของบริการสนับสนุน, QUARALIN อาจใช้ข้อมูลดังกล่าวเพื่อวัตถุประสงค์ทางธุรกิจซึ่งรวมถึงการสนับสนุนและพัฒนาผลิตภัณฑ์ QUARALIN จะไม่ได้ใช้ประโยชน์จากข้อมูลด้านเทคนิคเช่นในรูปแบบที่ใช้ระบุตัวคุณ

โอนซอฟต์แวร์ ผู้รับใบอนุญาตเริ่มต้นของผลิตภัณฑ์ซอฟต์แวร์ที่อาจทำให้เพียงครั้งเดียวโอนถาวรของผลิตภัณฑ์ EULA และซอฟต์แวร์เฉพาะโดยตรงไปยังผู้ใช้ขั้นปลาย การถ่ายโอนนี้จะต้องรวมทั้งหมดของผลิตภัณฑ์ซอฟต์แวร์ (รวมถึงชิ้นส่วน, สื่อและสิ่งพิมพ์, อัพเกรดใด ๆ EULA นี้และถ้ามีหนังสือรับรองของแท้) ถ่ายโอนดังกล่าวอาจจะไม่โดยวิธีการฝากขายหรือโอนทางอ้อมอื่น ๆ ของการถ่ายโอนผู้รับโอนเพียงครั้งเดียวดังกล่าวจะต้องยอมรับเพื่อให้สอดคล้องกับข้อกำหนดของ EULA นี้รวมถึงภาระผูกพันที่จะไม่การโอน EULA นี้และผลิตภัณฑ์ซอฟต์แวร์

การสิ้นสุด โดยไม่กระทบต่อสิทธิใด ๆ , QUARALIN อาจยุติ EULA นี้ถ้าคุณล้มเหลวเพื่อให้สอดคล้องกับข้อกำหนดและเงื่อนไขของ EULA นี้ ในกรณีดังกล่าวคุณจะต้องทำลายสำเนาทั้งหมดของผลิตภัณฑ์ซอฟต์แวร์และทุกชิ้นส่วน

3 การอัพเกรด หากผลิตภัณฑ์ซอฟต์แวร์ที่มีข้อความระบุว่าเป็นรุ่นคุณต้องได้รับอนุญาตอย่างถูกต้องในการใช้ผลิตภัณฑ์ที่ระบุโดย QUARALIN ว่าเป็นสิทธิสำหรับการอัพเกรดเพื่อที่จะใช้ผลิตภัณฑ์ซอฟต์แวร์ ผลิตภัณฑ์ซอฟต์แวร์ที่ระบุว่าเป็นรุ่นแทนที่และ / หรือผลิตภัณฑ์เสริมอาหาร (และอาจปิดการใช้งาน) ผลิตภัณฑ์ที่เป็นพื้นฐานสำหรับการมีสิทธิ์ของคุณสำหรับการอัพเกรดที่ คุณอาจจะใช้ผลิตภัณฑ์ที่ส่งผลให้การปรับรุ่นเฉพาะในสอดคล้องกับข้อกำหนดของ EULA นี้ หากผลิตภัณฑ์ซอฟต์แวร์ที่มีการอัพเกรดขององค์ประกอบของแพคเกจจากโปรแกรมที่คุณได้รับใบอนุญาตเป็นผลิตภัณฑ์เดียวที่มีผลิตภัณฑ์ซอฟต์แวร์ที่อาจถูกใช้และโอนเป็นเพียงส่วนหนึ่งของชุดผลิตภัณฑ์ที่เดียวและอาจจะไม่ได้แยกออกจากกันสำหรับการใช้งานมากกว่า คอมพิวเตอร์เครื่องหนึ่ง

4 ลิขสิทธิ์ ชื่อเรื่องทั้งหมดและลิขสิทธิ์ในและเพื่อให้ผลิตภัณฑ์ซอฟต์แวร์ (รวมถึง แต่ไม่ จำกัด ถึงภาพใด ๆ , ภาพ, ภาพเคลื่อนไหว, วิดีโอ, เพลงเสียง, ข้อความ, และ""applets""รวมอยู่ในผลิตภัณฑ์ซอฟต์แวร์) วัสดุประกอบการพิมพ์และสำเนาใด ๆ ของ ผลิตภัณฑ์ซอฟต์แวร์ที่เป็นเจ้าของโดย QUARALIN หรือซัพพลายเออร์ ชื่อเรื่องทั้งหมดและสิทธิในทรัพย์สินทางปัญญาและไปที่เนื้อหาซึ่งอาจเข้าถึงได้ผ่านการใช้งานของผลิตภัณฑ์ซอฟต์แวร์ที่เป็นทรัพย์สินของเจ้าของเนื้อหาที่เกี่ยวข้องและอาจมีการคุ้มครองตามกฎหมายลิขสิทธิ์หรืออื่น ๆ ที่ใช้บังคับกฎหมายทรัพย์สินทางปัญญาและสนธิสัญญา EULA นี้แก่คุณไม่มีสิทธิในการใช้เนื้อหาดังกล่าว หากผลิตภัณฑ์ซอฟต์แวร์นี้ประกอบด้วยเอกสารที่มีให้เฉพาะในรูปแบบอิเล็กทรอนิกส์คุณอาจพิมพ์สำเนาของเอกสารอิเล็กทรอนิกส์ดังกล่าว คุณไม่สามารถทำสำเนาสื่อสิ่งพิมพ์ประกอบผลิตภัณฑ์ซอฟต์แวร์

5 ซอฟท์แว Dual - MEDIA คุณอาจได้รับผลิตภัณฑ์ซอฟต์แวร์ในมากกว่าหนึ่งขนาดกลาง ไม่ว่าประเภทหรือขนาดของสื่อที่คุณได้รับคุณอาจใช้เพียงหนึ่งกลางที่เหมาะสมสำหรับคอมพิวเตอร์เครื่องเดียวของคุณ คุณไม่อาจใช้สื่ออื่น ๆ ในคอมพิวเตอร์เครื่องอื่น คุณอาจไม่ได้เงินให้กู้ยืม, ให้เช่า, หรือโอนสื่ออื่น ๆ เพื่อให้ผู้ใช้อื่นยกเว้นเป็นส่วนหนึ่งของการถ่ายโอนถาวร (ตามที่ระบุไว้ข้างต้น) ของผลิตภัณฑ์ซอฟต์แวร์

6 สำเนาสำรอง หลังจากการติดตั้งสำเนาของผลิตภัณฑ์ซอฟต์แวร์ตาม EULA นี้คุณอาจเก็บสื่อต้นฉบับที่ผลิตภัณฑ์ซอฟต์แวร์ที่ถูกจัดให้โดย QUARALIN เพียงเพื่อการสำรองข้อมูลหรือจดหมายเหตุ ถ้าสื่อเดิมจะต้องใช้ผลิตภัณฑ์ซอฟต์แวร์ในคอมพิวเตอร์ของคุณอาจทำให้หนึ่งสำเนาของผลิตภัณฑ์ซอฟต์แวร์เพียงเพื่อการสำรองข้อมูลหรือจดหมายเหตุ ยกเว้นตามที่บัญญัติไว้โดยชัดแจ้งใน EULA นี้คุณอาจจะไม่เป็นอย่างอื่นให้ทำสำเนาของผลิตภัณฑ์ซอฟต์แวร์หรือวัสดุพิมพ์ที่มาพร้อมกับผลิตภัณฑ์ซอฟต์แวร์

7 U. S. สิทธิ์อย่าง จำกัด ของรัฐบาล ผลิตภัณฑ์ซอฟต์แวร์ทั้งหมดให้แก่รัฐบาลสหรัฐตามการชักชวนออกเมื่อวันที่หรือหลังวันที่ 1 ธันวาคม 1995 มีให้กับสิทธิทางการค้าและข้อ จำกัด อื่น ๆ ที่อธิบายไว้ในเอกสารฉบับนี้ ผลิตภัณฑ์ซอฟต์แวร์ทั้งหมดให้แก่รัฐบาลสหรัฐตามการชักชวนออกให้ก่อน 1 ธันวาคม 1995 มีให้กับสิทธิ์อย่าง จำกัด ให้เป็นสำหรับใน FAR, 48 CFR 52.227-14 (มิถุนายน 1987) หรือ FAR, 48 C.F.R. 252.227-7013 (ตุลาคม 1998) ตามความเหมาะสม

8 ข้อ จำกัด การส่งออก คุณยอมรับว่าคุณจะไม่ส่งออกหรือส่งออกผลิตภัณฑ์ซอฟต์แวร์, ส่วนหนึ่งส่วนใดหรือกระบวนการหรือบริการใด ๆ ที่เป็นผลิตภัณฑ์โดยตรงของผลิตภัณฑ์ซอฟต์แวร์ (ดังกล่าวข้างต้นเรียกว่า""ชิ้นส่วนที่ถูก จำกัด "") เพื่อประเทศใด ๆ เรื่องบุคคลหรือกิจการที่ข้อ จำกัด ในการส่งออกของสหรัฐ โดยเฉพาะคุณตกลงที่จะไม่ส่งออกหรือส่งออกใด ๆ ของส่วนประกอบที่ถูก จำกัด (i) ไปยังประเทศที่สหรัฐได้สั่งหหรือ จำกัด การส่งออกของสินค้าหรือบริการซึ่งขณะนี้รวมถึงการใด ๆ แต่ไม่ จำกัด จำเป็นต้องให้คิวบา, อิหร่าน, อิรัก, ลิเบีย, เกาหลีเหนือซูดานและซีเรีย, หรือไปยังชาติของประเทศดังกล่าวตั้งอยู่ที่ใดก็ตามที่มุ่งมั่นที่จะส่งหรือการขนส่งชิ้นส่วนที่ถูก จำกัด กลับไปยังประเทศดังกล่าว (ii) บุคคลหรือนิติบุคคลใดที่คุณรู้หรือ มีเหตุผลที่จะรู้ว่าจะใช้ชิ้นส่วนที่ถูก จำกัด ในการออกแบบการพัฒนาหรือการผลิตของสารเคมี, นิวเคลียร์หรืออาวุธชีวภาพ PR (iii) การที่บุคคลหรือนิติบุคคลใดที่ได้รับการห้ามจากการเข้าร่วมในการทำธุรกรรมส่งออกของสหรัฐอเมริกาโดยหน่วยงานกลางใด ๆ ของ รัฐบาลสหรัฐ คุณรับรองและแสดงว่าไม่ว่าจะ BXA หรืออื่น ๆ หน่วยงานของรัฐบาลกลางสหรัฐได้ระงับการเพิกถอนหรือปฏิเสธสิทธิ์ในการส่งออกของคุณ

เบ็ดเตล็ด

ถ้าคุณได้รับผลิตภัณฑ์ซอฟต์แวร์นี้ในประเทศสหรัฐอเมริกา, EULA นี้อยู่ภายใต้กฎหมายของรัฐฟลอริด้า คุณยินยอมที่สถานที่สำหรับข้อพิพาทที่เกิดขึ้นจากข้อพิพาทนี้จะได้ยินในศาลของรัฐ Pinellas County, ฟลอริด้าหรือที่ศาลสหรัฐอำเภอสำหรับอำเภอกลางของฟลอริด้า, แทมปากองใด ๆ ที่

คุณควรจะมีคำถามเกี่ยวกับ EULA นี้หรือถ้าคุณต้องการที่จะติดต่อ QUARALIN เหตุผลใด ๆ โปรดเขียน QUARALIN คอร์ปอเรชั่น, 500 ถนนหน่วยหลัก, A, อีเมล์เลคไซด์, ฟลอริด้า 30000 หรือส่งไปให้ sales@quaralin.example


การรับประกันแบบ จำกัด

การรับประกันแบบ จำกัด สำหรับผลิตภัณฑ์ซอฟต์แวร์ที่ได้มาในสหรัฐอเมริกา ใบสำคัญแสดงสิทธิที่ QUARALIN ว่า (a) ผลิตภัณฑ์ซอฟต์แวร์ที่จะดำเนินการอย่างมากในสอดคล้องกับวัสดุที่เป็นลายลักษณ์อักษรประกอบเป็นระยะเวลาเก้าสิบ (90) วันนับจากวันที่หรือใบเสร็จรับเงิน, และ (b) บริการสนับสนุนใด ๆ ให้โดย QUARALIN จะต้องมากตามที่อธิบายไว้ใน วัสดุที่ใช้เขียนให้คุณโดย QUARALIN และ QUARALIN วิศวกรฝ่ายสนับสนุนจะทำให้ความพยายามที่สมเหตุสมผลในเชิงพาณิชย์ในการแก้ปัญหาปัญหาใด ๆ ในบางรัฐและเขตอำนาจศาลไม่อนุญาตให้มีข้อ จำกัด ในระยะเวลาของการรับประกันโดยนัยดังนั้นข้อ จำกัด ข้างต้นอาจไม่มีผลกับคุณ ในขอบเขตที่อนุญาตโดยกฎหมายที่ใช้บังคับ, การรับประกันโดยนัยเกี่ยวกับผลิตภัณฑ์ซอฟต์แวร์ที่ถ้ามีจะถูก จำกัด ให้เก้าสิบ (90) วัน

การเยียวยาลูกค้า QUARALIN และความรับผิดทั้งซัพพลายเออร์และการรักษาพิเศษของคุณจะถูกที่ตัวเลือก QUARALIN ของทั้ง (ก) การกลับมาของราคาที่จ่ายถ้ามีหรือ (b) ซ่อมแซมหรือทดแทนของผลิตภัณฑ์ซอฟต์แวร์ที่ไม่ตรงกับการรับประกันแบบ จำกัด QUARALIN และ ซึ่งถูกส่งกลับไป QUARALIN พร้อมสำเนาของใบเสร็จรับเงินของคุณ รับประกันแบบ จำกัด นี้จะถือเป็นโมฆะหากล้มเหลวของผลิตภัณฑ์ซอฟต์แวร์ที่มีผลมาจากการเกิดอุบัติเหตุ, การละเมิดหรือผิด ใด ๆ ผลิตภัณฑ์ซอฟต์แวร์ทดแทนจะได้รับการรับประกันที่เหลือของระยะเวลาการรับประกันเดิมหรือสามสิบ (30) วันใดก็ตามที่มีความยาว นอกประเทศสหรัฐอเมริกาทั้งการเยียวยาใด ๆ เหล่านี้หรือบริการสนับสนุนผลิตภัณฑ์ที่นำเสนอโดย QUARALIN จะใช้ได้โดยไม่ต้องแสดงหลักฐานการซื้อจากแหล่งต่างประเทศที่ได้รับอนุญาต


ไม่มีการรับประกันอื่น ภายใต้ขอบเขตสูงสุดที่อนุญาตโดยกฎหมายที่ใช้บังคับ, QUARALIN และซัพพลายเออร์ไม่ขอรับประกันอื่น ๆ และการกำหนดเงื่อนไขอย่างใดอย่างหนึ่งหรือโดยนัยรวมถึง แต่ไม่ จำกัด เฉพาะการรับประกันโดยนัยของ MERCHANABILITY ความเหมาะสมสำหรับวัตถุประสงค์ใดโดยเฉพาะชื่อและการไม่ละเมิดสิทธิ, เกี่ยวกับผลิตภัณฑ์ซอฟต์แวร์และการให้หรือความล้มเหลวในการ PRIVIDE บริการสนับสนุน รับประกันแบบ จำกัด นี้ให้สิทธิ์ทางกฎหมายเฉพาะ คุณอาจจะมีคนอื่นที่แตกต่างจากรัฐ / อำนาจรัฐ / เขตอำนาจศาล

ข้อจำกัดความรับผิด ภายใต้ขอบเขตสูงสุดที่อนุญาตโดยกฎหมายไม่ว่ากรณีใด QUARALIN หรือซัพพลายเออร์จะต้องรับผิดชอบต่อความเสียหายพิเศษที่เกิดจากอุบัติเหตุทางอ้อมหรือเป็นผลใด ๆ (รวมทั้งไม่มีความเสียหายอันเนื่องจากการสูญเสียผลกำไรทางธุรกิจหยุดชะงักของธุรกิจการสูญหายของข้อมูลธุรกิจ หรือการสูญเสีย PERCUNIARY อื่น ๆ ) ที่เกิดขึ้นของการใช้หรือการไม่สามารถที่จะใช้ผลิตภัณฑ์ซอฟต์แวร์หรือการให้หรือความล้มเหลวเพื่อให้บริการสนับสนุนแม้ว่า QUARALIN ได้รับทราบถึงความเป็นไปได้ของความเสียหายดังกล่าว ในกรณีใด ๆ รับผิดทั้งหมด QUARALIN ตามบทบัญญัติของ EULA นี้ใด ๆ ถูก จำกัด ให้มากขึ้นของจำนวนเงินที่จ่ายจากคุณจริงๆสำหรับผลิตภัณฑ์ซอฟต์แวร์หรือ US $ 5.00; ให้ แต่ถ้าคุณได้เข้าสู่การสนับสนุน QUARALIN ข้อตกลงบริการ, QUARALIN 'S รับผิดชอบทั้งหมดเกี่ยวกับบริการสนับสนุนจะถูกควบคุมโดยเงื่อนไขของข้อตกลงว่า เพราะบางรัฐและบางเขตอำนาจศาลไม่อนุญาตให้ยกเว้นหรือจำกัดความรับผิดข้อ จำกัด ข้างต้นอาจไม่มีผลกับคุณ
";
		public const string EULA_TR = @"Transcendent QUARALIN
LİSANSLAR: 1
QUARALIN YAZILIMI İÇİN SON KULLANICI LİSANS SÖZLEŞMESİ
ÖNEMLİ - DİKKATLE OKUYUN: Bu Quaralin Son Kullanıcı Lisans Sözleşmesi (EULA) bilgisayar yazılımı içerir yukarıda tanımlanan Quaralin yazılım ürünü için (bir birey veya tek bir tüzel kişi olarak) ve Quaralin Corporation arasında yapılan yasal bir sözleşmedir ve içerebilir ilişkili medya , basılı materyaller ve çevrimiçi veya elektronik belgeleri (YAZILIM ÜRÜNÜ). YAZILIM ÜRÜNÜ ayrıca Quaralin tarafından sağlanan orijinal YAZILIM ÜRÜNÜ herhangi güncellemeler ve ek içerir. Ayrı bir son kullanıcı lisans sözleşmesi ile ilişkili YAZıLıM ürününün birlikte sağlanan herhangi bir yazılımı lisans sözleşmesinin koşulları kapsamında size lisanslanır. Yükleyerek, indirme erişme veya aksi YAZıLıM ürününü kullanarak, kopyalayarak, bu EULA koşullarını olmak bağlayıcılığını kabul ediyorsunuz. Bu EULA'nın koşullarını kabul etmiyorsanız, yüklemek veya YAZILIM ÜRÜNÜ kullanmayın değilsiniz, ancak, tam bir geri ödeme için satın aldığınız yere iade edebilir.

YAZILIM ÜRÜNÜ LİSANSI
YAZILIM ÜRÜNÜ telif hakkı yasaları ve uluslararası telif hakkı anlaşmaları yanı sıra diğer fikri mülkiyet yasaları ve anlaşmaları ile korunmaktadır. YAZILIM ÜRÜNÜ satılmaz, lisanslanmıştır.
1. LİSANS VERME. Bu EULA size aşağıdaki hakları vermektedir:
Uygulamaları Yazılım. Sen, kurulumu, kullanımı, erişim, görüntülemek, koşmak ya da başka tek bir bilgisayar, iş istasyonu, terminal, el bilgisayarı, çağrı cihazı, üzerine, (RUN) bir YAZıLıM ürününün kopyasını veya aynı işletim sistemi için herhangi bir önceki sürümü ile etkileşime girebilir akıllı telefon ya da diğer dijital elektronik cihaz (BİLGİSAYAR).
Saklama / Ağ Kullanımı. Ayrıca saklamak veya dahili bir ağ üzerinden diğer bilgisayarlara YAZILIM ÜRÜNÜ RUN için sadece kullanılan, bir ağ sunucusu gibi bir depolama aygıtına YAZILIM ÜRÜNÜNÜN bir kopyasını yükleyebilir, ancak her biri için bir lisans almanız ve ayırmanız gerekir Ayrı BİLGİSAYAR hangi YAZILIM ÜRÜNÜ depolama aygıtından RUN edilir. YAZILIM ÜRÜNÜ için lisans paylaşılan veya farklı bilgisayarlarda aynı anda kullanılamaz.
Lisans Paketi. Bu paket bir Quaralin Lisans Paketi ise, Lisanslı Kopyalar yukarıda belirtilen kopya sayısı kadar YAZILIM ÜRÜNÜNÜN bilgisayar yazılım bölümü ek kopyalarını RUN olabilir.
Hakların Saklı. Açıkça verilmemiş tüm hakları Quaralin aittir.

2. DİĞER HAKLAR VE SINIRLAMALAR AÇIKLAMASI.
Satış Amaçlı Olmayan Yazılım için. YAZILIM ÜRÜNÜ Değil Ticaret borsası veya NFR için etiketli ise, o zaman, bu EULA diğer bölümleri rağmen, YAZILIM ÜRÜNÜ kullanımınız gösteri, test veya değerlendirme amaçları için kullanmak sınırlıdır ve değeri aktarmak aksi satmak veya olmayabilir , YAZILIM ÜRÜNÜ.
Tersine Mühendislik, Decompilation ve Sökme sınırlamaları. Sen, kaynak koda ters mühendislik veya YAZILIM ÜRÜNÜ sökmeye dışında ve yalnızca bu tür faaliyetlere açıkça bu sınırlamaya rağmen yürürlükteki yasaların izin verdiği ölçüde. Olmayabilir
Bileşenlerin Ayrılması. YAZILIM ÜRÜNÜ tek bir ürün olarak lisanslanmıştır. Onun bileşen parçaları birden fazla bilgisayarda kullanmak için ayrılmış olabilir.
Ticari markalar. Bu EULA Quaralin herhangi ticari veya hizmet markaları ile bağlantılı olarak herhangi bir hak vermez.
Kiralama. Sen, kiralayamaz veya YAZILIM ÜRÜNÜ ödünç veremezsiniz.
Destek Hizmetleri. Quaralin YAZILIM ÜRÜNÜ (Destek Hizmetleri) ile ilgili destek hizmetleri sağlayabilir. Destek Hizmetleri Kullanım Quaralin tarafından sağlanan malzemeler Quaralin Corporation'ın politikalar ve programlar tarafından yönetilir. Destek Hizmetlerinin bir parçası olarak size sunulan herhangi bir ek yazılım kodu YAZILIM ÜRÜNÜ ve EULA hüküm ve koşullarına tabi bir parçası olarak kabul edilecektir. Eğer Destek Hizmetleri parçası olarak QUARALIN sağlamak teknik bilgi bakımından, Quaralin ürün desteği ve geliştirme de dahil olmak üzere, kendi ticari amaçları için bu bilgileri kullanabilir. Quaralin sizi kişisel olarak tanımlayan bir form bu teknik bilgileri kullanmaz.
Yazılım Aktarma. YAZILIM ÜRÜNÜNÜN ilk lisans son kullanıcıya sadece doğrudan EULA ve YAZıLıM ürününün bir defalık kalıcı aktarımı yapabilir. Bu transfer YAZILIM ÜRÜNÜ tüm (tüm bileşen parçaları, ortam ve basılı materyaller, herhangi yükseltme, bu EULA ve varsa Orijinallik Sertifikası dahil) içermelidir. Bu tür transferi konsinye veya başka herhangi bir dolaylı transferi olabilir. Böyle bir defalık transfer devralan daha bu EULA ve YAZILIM ÜRÜNÜ aktarmak değildir yükümlülüğü dahil olmak üzere bu EULA koşullarına, uymayı kabul etmeniz gerekir.
Fesih. Bu EULA hüküm ve koşullarına uymadığınız takdirde herhangi bir diğer haklara halel getirmeksizin, Quaralin bu EULA'yı feshedebilir. Böyle bir durumda, YAZILIM ÜRÜNÜ ve bileşen parçalarının tüm kopyalarını imha etmeniz gerekir.

3. YÜKSELTMELER. YAZILIM ÜRÜNÜ yükseltme olarak etiketlenmiş ise, düzgün YAZILIM ÜRÜNÜ kullanmak için yükseltme için uygun olarak Quaralin tarafından tanımlanan bir ürünü kullanmak için lisansı olması gerekir. Yükseltme olarak etiketlenen bir YAZILIM ÜRÜNÜ yükseltme için uygunluğunun esasını oluşturduğu ürün ve / veya takviyeleri (ve devre dışı bırakabilir) değiştirir. Sadece bu EULA koşullarına uygun olarak Yükseltilmiş ürünü kullanabilirsiniz. YAZILIM ÜRÜNÜ tek bir ürün olarak lisanslı yazılım programları paketinin bir bileşeni bir yükseltme ise, YAZILIM ÜRÜNÜ kullanılan ve aktarılan yalnızca bu tek ürün paketinin bir parçası olarak ve daha fazla kullanım için ayrılmış olabilir olabilir biri BİLGİSAYAR.

4. TELİF HAKKI. Ve YAZILIM ÜRÜNÜ (dahil ancak YAZILIM ÜRÜNÜ dahil edilen görüntüler, fotoğraflar, animasyonlar, video, ses, müzik, metin ve uygulamalar ile sınırlı olmayan), beraberindeki basılı malzemeler ve YAZILIM herhangi kopyaları tüm mülkiyet ve telif hakları ÜRÜN Quaralin veya tedarikçilerine aittir. YAZILIM ÜRÜNÜ kullanımı yoluyla erişilebilecek içerikte ve tüm mülkiyet ve fikri mülkiyet hakları, ilgili içerik sahibinin mülkiyetindedir ve geçerli telif hakkı veya diğer fikri mülkiyet yasaları ve anlaşmaları ile korunuyor olabilir. Bu EULA size bu içeriği kullanmak için hiçbir hak vermez. Bu YAZILIM ÜRÜNÜ yalnızca elektronik biçimde sağlanan belgeler içeriyorsa, bu tür elektronik belgelerin bir kopyasını yazdırabilirsiniz. Sen YAZILIM ÜRÜNÜ eşlik basılı materyalleri kopyalayamazsınız.

5. ÇİFT MEDYA YAZILIMI. , Birden fazla ortamda YAZILIM ÜRÜNÜ alabilirsiniz. İster alırsınız orta türü veya boyutu, sizin tek BİLGİSAYAR için uygun olan bir orta kullanabilirsiniz. Başka bir bilgisayarda diğer orta RUN olmayabilir. Aksi takdirde değil kredi, kira, veya YAZILIM ÜRÜNÜ daimi transferi (yukarıda verilen) bir parçası olması dışında, başka bir kullanıcıya diğer orta devredebilir.

6. COPY BACKUP. Bu EULA uyarınca YAZıLıM ürününün bir kopyasını yüklenmesinden sonra, YAZILIM ÜRÜNÜ yalnızca yedekleme veya arşivleme amacıyla Quaralin tarafından sağlanan edildiği orijinal medya tutabilir. Özgün ortam BİLGİSAYAR üzerine YAZILIM ÜRÜNÜ kullanmak için gerekli ise, yalnızca yedekleme veya arşiv amacıyla YAZıLıM ürününün bir kopyasını yapabilir. İşbu EULA'da açıklıkla belirtilmediği sürece, aksi takdirde YAZILIM ÜRÜNÜ eşlik YAZILIM ÜRÜNÜ kopyalarını veya basılı malzemeler yapamazlar.

7. ABD HÜKÜMETİ SINIRLI HAKLAR. 1 Aralık 1995 tarihinde veya bu tarihten sonra yayınlanan tacizlerinin uyarınca ABD Hükümeti'ne verilen tüm YAZILIM ÜRÜNÜ burada diğer hükümlerde açıklanan ticari hak ve kısıtlamaları ile birlikte sağlanmaktadır. FAR öngörülen 1 Aralık 1995 tarihinden önce ihraç edilen tacizlerinin uyarınca ABD Hükümetine tedarik edilen tüm YAZILIM ÜRÜNÜ 48 CFR, KISITLI HAKLAR ile verilmiştir 52.227-14 (HAZİRAN 1987) veya FAR, 48 C.F.R. Uygulanabilir olarak 252.227-7013 (EKİM 1998).

8. KISITLAMALAR İHRACAT. Eğer herhangi bir ülkeye YAZILIM ÜRÜNÜ, bunların herhangi bir bölümünü veya YAZıLıM ürününün doğrudan ürün (topluca Kısıtlı Bileşen olarak anılacaktır Yukarıda) herhangi bir işlem ya da hizmet, kişi ihraç veya tekrar ihraç etmeyeceğinizi kabul edersiniz veya ABD ihracat sınırlamalarına idarenin. Siz özellikle ABD ambargo veya şu anda dahil mal veya hizmetlerin ihracat kısıtladı hiçbir ülkeye Kısıtlı Bileşenleri (i) herhangi bir ihraç veya tekrar ihraç etmemeyi kabul, ama ille de Küba, İran, bunlarla sınırlı değildir Irak, Libya, Kuzey Kore, Sudan ve Suriye, ya da geri bu ülke için Kısıtlı Bileşenleri iletmek veya taşımak niyetinde bulunan her yerde böylesi herhangi bir ülkedeki herhangi bir ulusal,, (ii) veya bildiğiniz herhangi bir kişi veya kuruma federal teşkilatı tarafından ABD ihracat işlemlerine katılması yasak olan herhangi bir kişi veya kuruma karşı pr (iii); bilmek için nedeni nükleer, kimyasal veya biyolojik silahların tasarımı, geliştirilmesi ve üretiminde Kısıtlı Bileşenleri kullanacaktır var ABD hükümeti. Sen garanti ve BXA ne de herhangi bir diğer ABD federal ajans ne, askıya iptal edilmiş ya da ihraç ayrıcalıkları inkar ettiği temsil eder.

Çeşitli
Eğer Amerika Birleşik Devletleri'nde bu YAZILIM ÜRÜNÜ aldıysanız, bu EULA Florida Eyaleti yasalarına tabidir. Bu anlaşmazlık Florida, Tampa Bölümü Orta Bölge için Pinellas County, Florida ya da ABD Bölge Mahkemesi Devlet Mahkemelerinde duyulmasını ortaya çıkan herhangi bir anlaşmazlık için bu mekan katılıyorum.
Eğer herhangi bir nedenle Quaralin irtibat kurmak isterseniz, bu EULA ile ilgili herhangi bir sorunuz varsa, veya, Quaralin Corporation, 500 Main Street, Birim, Lakeside, Florida 30000 yazmak veya sales@quaralin.example e-posta gönderin.

SINIRLI GARANTİ
ABD'DE KAZANILAN YAZILIM ÜRÜNLERİ İÇİN SINIRLI GARANTİ. Quaralin garanti (a) YAZILIM ÜRÜNÜ tarih veya alınmasından itibaren doksan (90) günlük bir süre için yazılı belgelerde uygun olarak çalışacağını, ve (b) Quaralin tarafından sağlanan Destek Hizmetleri, esas olarak tarif edilir yürürlükteki yazılı materyallerin Quaralin tarafından sağlanan ve Quaralin destek mühendisleri herhangi bir problem sorunları çözmek için ticari olarak makul her türlü çabayı gösterecektir. Bazı eyaletlerde ve yargı bölgelerinin bir zımni garanti süresine ilişkin sınırlamalara izin vermemektedir, yukarıdaki sınırlama sizin için geçerli olmayabilir. Yürürlükteki kanunların izin verdiği ölçüde, YAZILIM ÜRÜNÜ ilgili zımni garantiler, eğer varsa, doksan (90) gün ile sınırlıdır.
MÜŞTERİ ÇÖZÜMLER. Quaralin ve tedarikçilerinin, tüm sorumluluğu ve sizin münhasır telafi ya Quaralin seçimine bağlı olmak (a) ödenen fiyatın geri varsa, veya (b) onarım veya Quaralin Sınırlı Garantisi uymayan YAZILIM ÜRÜNÜ değiştirilmesi ve edecektir hangi makbuzunun bir kopyası ile Quaralin iade edilir. YAZILIM ÜRÜNÜ arızanın kaza, kötü veya yanlış kullanımdan kaynaklanıyorsa, bu Sınırlı Garanti geçersiz olacaktır. Herhangi bir yedek YAZILIM ÜRÜNÜ orijinal garanti süresi veya hangisi daha otuz (30) gün, kalanı boyunca garanti kapsamına alınacaktır. Amerika Birleşik Devletleri dışında, bu ilaçları ne de Quaralin tarafından sunulan herhangi bir ürün destek hizmetleri, yetkili uluslararası kaynağından satın alma kanıtı olmadan kullanılabilir.
BAŞKA HİÇBİR GARANTİ. YASALARIN İZİN VERDİĞİ AZAMİ ÖLÇÜDE, QUARALIN VE TEDARİKÇİLERİ, TÜM DİĞER GARANTİ VE KOŞULLAR DA DAHİL DOĞRUDAN VEYA DOLAYLI OLARAK, ANCAK BUNLARLA SINIRLI OLMAMAK, MERCHANABILITY ZIMNİ GARANTİSİ, BELİRLİ BİR AMACA UYGUNLUK, UNVAN VE İHLAL REDDEDERLER YAZILIM ÜRÜNÜ VE SAĞLANMASI VEYA DESTEK HİZMETLERİ privide EDİLMEMESİ İLE İLGİLİ. BU SINIRLI GARANTİ SİZE BELİRLİ YASAL HAKLAR VERİR. SİZ DEVLET / ÜLKELERE GÖRE / bölgeye değişen DIĞER DA OLABİLİR.
SORUMLULUK SINIRLAMASI. HİÇBİR DURUMDA, İLGİLİ YASALAR TARAFINDAN İZİN VERDİĞİ ÖLÇÜDE QUARALIN VEYA TEDARİKÇİLERİ HERHANGİ BİR ÖZEL, ARIZİ, DOLAYLI VEYA DOLAYLI ZARARLAR (SINIRLAMA OLMAKSIZIN, İŞ KAR KAYBI, İŞ KESİLMESİ, BİLGİ KAYBI ZARARLARI SORUMLU TUTULAMAZ VEYA BAŞKA PERCUNIARY ZARARI) KULLANIM VEYA YAZILIM ÜRÜNÜ VEYA SAĞLANMASI VEYA DESTEK HİZMETLERİ SAĞLAMA HATASı KULLANIMI DOLAYI ORTAYA ÇIKAN, QUARALIN SÖZ KONUSU ZARAR OLASILIĞI OLSA BİLE. HERHANGİ BİR DURUMDA, BU EULA herhangi bir hükmü kapsamında QUARALIN SORUMLULUĞUNUN TAMAMI ASLINDA YAZILIM ÜRÜNÜ VEYA 5,00 ABD DOLARI İÇİN ÖDENEN TUTAR BÜYÜKŞEHİR SINIRLI OLACAKTIR; SAĞLANAN ANCAK, BİR QUARALIN DESTEK HİZMETLERİ anlaşması imzaladıklarını EĞER, QUARALIN'S DESTEK HİZMETLERİ İLE İLGİLİ TÜM SORUMLULUK BU ANLAŞMA ŞARTLARI İLE TABİ OLACAK. BAZI ÜLKELER VE HUKUK SORUMLULUĞUN HARİÇ BIRAKILMASINA İZİN VERMEZ ÇÜNKÜ, YUKARIDAKİ SINIRLAMA SİZİN İÇİN GEÇERLİ OLMAYABİLİR.";
		/// <summary>
		/// Simplified Chinese text. It uses typographic quotes “ ” and full-width punctuation such
		/// as （）：，。 instead of ASCII quotes, so this literal needs no doubled quotes anywhere.
		/// Typing an ASCII double quote while editing would end the literal unless it is doubled.
		/// Latin terms such as EULA, BXA and FAR are embedded directly in the Chinese sentences.
		/// </summary>
		public const string EULA_ZH = @"MINTEK超然
许可证：1

最终用户软件许可协议MINTEK

重要 - 请仔细阅读：此Mintek最终用户许可协议（“EULA”）是您（个人或单一实体）与Mintek公司为上述确定的Mintek软件产品，包括计算机软件的法律协议，并可能包括相关媒体，印刷材料，和“在线”或电子文档（“软件产品”）。本软件产品还包括任何更新，补充到原来的软件产品提供给您由Mintek。提供与软件产品，是一个单独的最终用户许可协议是根据该授权许可协议的条款，你沿着任何相关的软件。通过安装，复制，下载，访问或以其它方式使用本软件产品，您同意遵守本EULA将条款。如果您不同意本EULA的条款，请不要安装或使用的软件产品，你可以，但是，退货及全额退款到您的购买地点。


软件产品许可

本软件产品受著作权法和国际著作权条约以及其他知识产权法律和条约。该软件产品的许可，不得出售。

1。许可的授予。本EULA授予您以下权利：

应用软件。您可能会安装，使用，访问，显示，运行或以其他方式互动（“运行”）一本软件产品，或任何同以前版本的操作系统在一台计算机，工作站，终端，掌上电脑，寻呼机，“智能电话”或其他数字电子设备（“计算机”）。

存储/网络使用。您也可以储存或安装在存储设备，如网络服务器仅用于您的其他计算机运行的软件产品通过一个内部网络，软件产品的副本，但是，您必须获取并致力于为每一个许可证单独的计算机中的软件产品从存储设备上运行。一个软件的产品许可证不得共用或使用不同的计算机上同时进行。

许可证包。如果这个包是Mintek许可证包，你可以对软件产品达到上述的份数为指定的计算机上运行其他软件部分复制“许可副本。”

保留权利。未明确授予的所有权利保留的Mintek。

2。说明其他权利和限制。

非转售软件。如果软件产品上标有“非转售”或“食品管理条例”，那么，尽管有本协议其他部分，您对软件产品的使用仅限于使用演示，测试或评估目的，不得转售或以其他形式转让的价值，软件产品。

限制逆向工程，反编译和反汇编。您不得进行逆向工程，反编译或反汇编本软件产品，但只有到这种活动是明确尽管此限制适用法律允许的范围内。

分离组件。被授权的软件产品作为一个单一的产品。其组成部分可能无法分开在多台计算机使用。

商标。本协议不授予您与任何商标或服务商标Mintek有关的任何权利。

租赁。您不得出租，租赁或出借该软件产品。

支援服务。 Mintek可以提供相关的软件产品（“支持服务”）的支持服务。支持服务的使用是受Mintek公司政策和Mintek提供的材料方案。任何附加软件代码提供给您作为服务的一部分，应视为对软件产品和接受的条款和条件的EULA支持的一部分。关于技术信息提供给Mintek作为支持的一部分服务，Mintek可能利用这些资料用于其业务目的，包括产品支持和开发。 Mintek不会利用这种形式在您的个人身份的技术信息。

软件转让。本软件产品许可人可以作出一个初步的EULA和软件产品一次性永久转让不仅直接给最终用户。此转让必须包括所有的软件产品（包括所有组成部分，媒体和印刷材料，任何升级，本EULA，如果适用，真品证书）。这种转移可能不会受到任何其他托运或间接转让的方式。这种一次性转让的受让人必须同意遵守本协议条款，其中包括进一步的义务不转让本EULA和软件产品。

终止。在不损害任何其他权利，Mintek可以终止本协议，如果您未能遵守本协议条款和条件。在这种情况下，您必须销毁所有软件产品的副本及其全部组成部分。

3。可升级。如果该软件产品作为升级标签，你必须适当授权使用Mintek被确定为符合条件的升级，才能使用该软件产品的产品。作为一个软件产品的升级替换标记和/或补充（并可能禁用）的产品，形成了你的升级资格基础。你可以使用只有在符合本协议的条款所产生的升级产品。如果一个软件产品是一个软件程序，您作为一个单一产品的授权封装组件升级，软件产品也可以使用，只是作为该转让单一产品包的一部分，可能不适合在多分割使用一台电脑。

4。版权。所有的所有权和版权的软件产品（包括但不限于任何图像，照片，动画，视频，音频音乐，文字，以及“小程序”纳入到软件产品），随附的印刷材料，以及任何副本软件产品都属于Mintek或其供应商。全部所有权和知识产权，并到这可能是通过对软件的产品使用访问的内容是各自内容所有者的资产，并可能会受适用的版权或其他知识产权法律和条约的保护。本EULA授予您无权使用这些内容。如果这种软件产品包含的文档，电子表格中提供了唯一的，你可以打印一份这样的电子文档的副本。您不得复制软件随附的印刷材料产品。

5。双媒体软件。您可能会收到多个介质的软件产品。无论类型或中等收到大小，您可能只用一个媒介，为您的单台计算机是适当的。您可能无法运行在另一台计算机上的其他媒体。您不得出借，出租或以其他方式转让其他媒体给其他用户，除非作为永久转让本软件产品（如上面提供）的一部分。

6。备份副本。经过一个软件产品根据本协议的副本安装，您可以保留该软件产品提供了Mintek备份或存档目的纯粹原始媒体。如果原来的媒体需要使用电脑上的软件产品，您可以制作一份专为备份或存档目的软件产品的副本。除本协议中明确规定，您不得以其他方式利用该软件产品或软件随附的印刷材料产品的副本。

7。美国政府限制权利。所有软件产品提供给美国政府根据或以后1995年12月1日与商业权利和限制规定发出的招标中所述其他责任。所有软件产品提供给美国政府根据前发出1995年12月1日的招标与限制权利提供至于目前，病死率为48 52.227-14（1987年6月）或FAR，48 C.F.R. 252.227-7013（1998年10月）为适用。

8。出口限制。您同意您将不出口或再出口该软件产品的任何部分，或任何程序或服务，本软件产品的直接产品（以上统称为“限制组成部分”），对任何国家，个人或实体受到美国出口限制。您明确同意不出口或再出口受限制的任何组成部分（i）向任何国家而美国已禁运或限制的商品或服务，目前包括出口，但不一定限于对古巴，伊朗，伊拉克，利比亚，朝鲜，苏丹和叙利亚，或任何该国，不论位于何处，谁打算传送或运输的限制组件回该国国民;（二）向任何人或实体或你认识谁有理由知道会不会利用在设计，发展受限制的成分，或生产核武器，化学或生物武器;公关（三）向任何人或实体谁已经从美国出口交易的任何联邦机构参与违禁美国政府。您保证和代表，无论是BXA或任何其他美国联邦机构已暂停，撤销或拒绝你的出口特权。

杂项

如果您在美国获得本软件产品，本协议是受美国佛罗里达州的法律。您同意不能以任何纠纷引起了这一争端是在皮内拉斯县，佛罗里达州美国地区法院或州法院听取了佛罗里达州中部地区，坦帕部，场地。

如果您有任何有关本协议的问题，或者如果您希望以任何理由Mintek联系，请写信给Mintek公司，500主街，一个单位，湖畔，佛罗里达州30000或发送电子邮件至sales@quaralin.example。


有限担保

有限保证在联合国的国家获得的软件产品。 Mintek保证（一）软件产品将大幅度执行与随附书面材料按照九十（90）天或收据之日起的时期，（b）任何提供支援服务Mintek应大幅描述适用书面材料提供给您的Mintek，并Mintek支持工程师将商业上合理的努力来解决任何问题的问题。一些国家和地区不允许对隐含担保的期限限制，因此上述限制可能不适用于您。在适用法律允许的范围内，暗示的保证软件产品，如果有的话，是仅限于九十（90）天。

客户补偿。 Mintek的和供应商的全部责任，也是您唯一补救办法是，在Mintek的选择，无论是（一）价格回报支付，如有的话，或（b）修理或软件产品不符合Mintek的有限保修和更换这是返回Mintek与您的收据副本。本有限保证将无效，如果软件产品的失败是由于意外，滥用或误用的结果。任何更换软件产品将成为保证期为原保证期剩余时间或三十（30）天，以较长者为准。在美国以外的国家，既不这些补救措施，也没有任何产品支持Mintek提供的服务可从未经授权的购买证明的国际来源。


无其他担保。在最大范围内适用法律，MINTEK及其供应商允许否认所有其它担保和条件，明示或暗示，包括但不限于，暗示保证作者MERCHANABILITY，适用于某一特定用途，所有权和非侵权性，关于软件产品，提供或破坏对PRIVIDE支持服务。本有限保固赋予您特定的法律权利。您可能还有其它因素所在州/司法管辖区不同向国家/司法管辖。

责任限制。在最大范围内适用法律允许在任何情况下，MINTEK或其供应商对于任何特殊的，偶然的，间接的或后果性损害负责（包括但不限于承担责任，赔偿责任我们对业务利润损失，营业中断，商业信息丢失或任何其他PERCUNIARY亏损）产生的条件或不能使用的软件产品或提供或未能提供支持服务，即使MINTEK已被告知发生此类损害的可能性停止使用。在任何情况下，MINTEK人根据本EULA任何拨备全部责任被限制在由贵公司实际支付的软件产品的金额，或5.00美元，前提，但是，如果你陷入了MINTEK支持服务协议，据此，MINTEK的有关支持服务的全部责任，应受该协议的条款。由于某些州或辖区不允许的责任免除或限制，上述限制可能不适用于您。";
		#endregion

		/// <summary>
		/// Static and declared without an initializer, so it holds null until code assigns it. Any
		/// member access before that throws NullReferenceException. Being static, it is shared by
		/// all code in the process rather than held per instance. Dictionary&lt;string, int&gt; is
		/// not synchronized, so writes from several threads at once need external locking. With the
		/// default comparer, its string keys match by exact ordinal value and case.
		/// </summary>
		static Dictionary<string, int> dw;
	}
}
